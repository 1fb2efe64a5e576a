using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
    /// <summary>
    /// Wraps a native NSData. Bytes are copied across in both directions.
    /// </summary>
    public class NSData : NSObject
    {
        #region DLLImports
        [DllImport ("__Internal")]
        protected static extern string UP_NSData_alloc_initWithContentsOfFile_(string className, string path);
        [DllImport ("__Internal")]
        protected static extern string UP_NSData_alloc_initWithContentsOfURL_(string className, string url);
        [DllImport ("__Internal")]
        protected static extern string UP_NSData_fromByteArray(byte[] data, int length);
        [DllImport ("__Internal")]
        protected static extern void UP_NSData_toByteArray(string objUuid, byte[] data, int length);
        [DllImport ("__Internal")]
        protected static extern uint UP_NSData_length(string objUuid);
        [DllImport ("__Internal")]
        protected static extern bool UP_NSData_writeToFile_atomically_(string objUuid, string path, bool useAuxiliaryFile);
        #endregion

        /// <summary>
        /// Reading _CoreInit._initialized runs _CoreInit's static initialisation, if it has any,
        /// before this type is used.
        /// </summary>
        static NSData()
        {
            if (_CoreInit._initialized)
            {
            }
        }

        public NSData(_IosBaseClass._NewHelper helper, string uuid) : base(helper)
        {
            this._Init("NSData", uuid);
        }

        /// <summary>
        /// Allocates and initializes an empty NSData.
        /// </summary>
        public NSData() : base(_newHelper)
        {
            string uuid = UP_NSObject_alloc_init("NSData");
            // If native alloc fails, _uuid stays null. IsNil then reports true, and no exception
            // is thrown.
            if(uuid != null && uuid.Length > 0)
            {
                this._Init("NSData", uuid);
            } 
            else 
            {
                // Invalid native reference
                // Clean up all references
                _uuid = null;
            }
        }

        /// <summary>
        /// Allocates and initializes a NSData from the contents at the file at path.
        /// </summary>
        public NSData(string path) : base(_newHelper)
        {
            // If native returns no id, the object is left nil instead of throwing.
            string uuid = UP_NSData_alloc_initWithContentsOfFile_("NSData", path);
            if(uuid != null && uuid.Length > 0)
            {
                this._Init("NSData", uuid);
            } 
            else 
            {
                // Invalid native reference
                // Clean up all references
                _uuid = null;
            }
        }

        /// <summary>
        /// Allocates and initializes a NSData from the contents of the URL.
        /// </summary>
        public NSData(NSURL url) : base(_newHelper)
        {
            // A null url is sent as an empty string.
            string uuid = UP_NSData_alloc_initWithContentsOfURL_("NSData", url != null ? url.Uuid : "");
            if(uuid != null && uuid.Length > 0)
            {
                this._Init("NSData", uuid);
            } 
            else 
            {
                // Invalid native reference
                // Clean up all references
                _uuid = null;
            }
        }

        /// <summary>
        /// Creates a C# NSData object with a copy of the provided byte array.
        /// </summary>
        public static NSData FromByteArray(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            // Empty input gives an empty NSData without calling the native copy.
            if (data.Length == 0)
            {
                return new NSData();
            }

            // Unlike the constructors, a failure here throws instead of returning a nil object.
            string ret = UP_NSData_fromByteArray(data, data.Length);
            if (ret == null || ret.Length == 0)
            {
                throw new Core.TELREVIKException("Error creating native object of type NSData");
            }

            return new NSData(_newHelper, ret);
        }

        /// <summary>
        /// Returns a copy of the contents of this NSData as a byte array.
        /// </summary>
        public byte[] ToByteArray()
        {
            // Length() calls native each time. For zero length, a zero-size array is returned
            // without the copy call.
            byte[] ret = new byte[this.Length()];
            if (this.Length() > 0)
            {
                UP_NSData_toByteArray(this.Uuid, ret, ret.Length);
            }
            return ret;
        }

        /// <summary>
        /// Gets the number of bytes contained by the receiver.
        /// </summary>
        public virtual uint Length()
        {
            return UP_NSData_length(this.Uuid);
        }

        /// <summary>
        /// Writes the bytes contained by the receiver to the file specified by path.
        /// </summary>
        public virtual bool WriteToFile(string path, bool useAuxiliaryFile)
        {
            // useAuxiliaryFile is passed as the native atomically flag.
            return UP_NSData_writeToFile_atomically_(this.Uuid, path, useAuxiliaryFile);
        }
    }
}
