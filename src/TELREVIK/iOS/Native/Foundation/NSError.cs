using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	/// <summary>
	/// Wraps a native NSError. Each accessor calls native on every read.
	/// </summary>
	public class NSError : NSObject
	{   		
		#region DLLImports
		[DllImport ("__Internal")]
		protected static extern int UP_NSError_code(string objUuid);
		[DllImport ("__Internal")]
		protected static extern string UP_NSError_domain(string objUuid);
		[DllImport ("__Internal")]
		protected static extern string UP_NSError_localizedDescription(string objUuid);
		#endregion		

		/// <summary>
		/// Runs _CoreInit's static initialisation, if any, before this type is used.
		/// </summary>
		static NSError()
		{
			if(_CoreInit._initialized)
			{
			}
		}

		/// <summary>
		/// Allocates and initializes an empty NSError.
		/// </summary>
		public NSError ()  : base(_newHelper)
		{
			string uuid = UP_NSObject_alloc_init("NSError");
            // A failed native alloc leaves _uuid null, so the object is nil.
            if(uuid != null && uuid.Length > 0)
            {
			    this._Init("NSError", uuid);
            } 
            else 
            {
                // Invalid native reference
                // Clean up all references
                _uuid = null;
            }
		}
				
		/// <summary>
		/// Returns the error code for the receiver.
		/// </summary>
		public virtual int Code() {
			// Read from native on each call; TELREVIKErrorEventArgs copies the values once.
			return UP_NSError_code(this.Uuid);
		}
		
		/// <summary>
		/// Returns the error domain for the receiver.
		/// </summary>
		public virtual string Domain() {
			return UP_NSError_domain(this.Uuid);
		}
		
		/// <summary>
		/// Returns the receiver’s localized description.
		/// </summary>
		public virtual string LocalizedDescription() {
			return UP_NSError_localizedDescription(this.Uuid);
		}
	}
}
