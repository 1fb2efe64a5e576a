using System.IO;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
    /// <summary>
    /// Wraps a native NSURL. Each accessor calls native on every read.
    /// </summary>
    public class NSURL : NSObject
    {
        #region DLLImports
        [DllImport ("__Internal")]
        protected static extern string UP_NSURL_absoluteString(string objUuid);
        [DllImport ("__Internal")]
        protected static extern string UP_NSURL_alloc_initFileURLWithPath_isDirectory_(string className, string path, bool isDir);
        [DllImport ("__Internal")]
        protected static extern string UP_NSURL_alloc_initWithString_(string className, string URLString);
        [DllImport ("__Internal")]
        protected static extern string UP_NSURL_path(string objUuid);
        [DllImport ("__Internal")]
        protected static extern string UP_NSURL_pathComponents(string objUuid);
        [DllImport ("__Internal")]
        protected static extern string UP_NSURL_scheme(string objUuid);
        #endregion

        /// <summary>
        /// Runs _CoreInit's static initialisation, if any, before this type is used.
        /// </summary>
        static NSURL()
        {
            if (_CoreInit._initialized)
            {
            }
        }

        /// <summary>
        /// Allocates and initializes a file NSURL at the specified path.
        /// </summary>
        public NSURL(string path, bool isDir) : base(_newHelper)
        {
            // Builds a file URL from a path. If native returns no id, the object is left nil;
            // check IsNil.
            string uuid = UP_NSURL_alloc_initFileURLWithPath_isDirectory_("NSURL", path, isDir);
            if(uuid != null && uuid.Length > 0)
            {
                this._Init("NSURL", uuid);
            } 
            else 
            {
                // Invalid native reference
                // Clean up all references
                _uuid = null;
            }
        }
			
		/// <summary>
		/// Allocates and initializes a NSURL with a given string.
		/// </summary>
        public NSURL(string URLString) : base(_newHelper)
        {
            // Builds a URL from a URL string instead of a file path. If native returns no id, the
            // object is left nil.
            string uuid = UP_NSURL_alloc_initWithString_("NSURL", URLString);
            if(uuid != null && uuid.Length > 0)
            {
                this._Init("NSURL", uuid);
            } 
            else 
            {
                // Invalid native reference
                // Clean up all references
                _uuid = null;
            }
        }
		
		/// <summary>
		/// Returns the receiver as an absolute URL. 
		/// </summary>
		public virtual string AbsoluteString() {
			return UP_NSURL_absoluteString(Uuid);
		}
		
		/// <summary>
		/// Returns the path of the receiver.
		/// </summary>
		public virtual string Path() {
			return UP_NSURL_path(Uuid);
		}
		
		/// <summary>
		/// Returns an array of strings that make up the receiver’s path.
		/// </summary>
		public virtual object[] PathComponents() {
			// The components arrive as JSON. Anything that does not deserialize to object[] gives
			// null.
			return _Serializer._Deserialize(UP_NSURL_pathComponents(Uuid)) as object[];
		}
		
		/// <summary>
		/// Returns the scheme of the receiver. 
		/// </summary>
		public virtual string Scheme() {			
			return UP_NSURL_scheme(Uuid);
		} 
    }
}
