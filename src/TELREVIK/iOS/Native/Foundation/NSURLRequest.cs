/*
 * Wraps a native URL request built from an NSURL and exposes that URL again.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	public class NSURLRequest : NSObject 
	{
        #region DLLImports
		[DllImport ("__Internal")]
		protected static extern string UP_NSURLRequest_alloc_initWithURL_(string className, string URL);
		[DllImport ("__Internal")]
		protected static extern string UP_NSURLRequest_URL(string objUuid);
		#endregion
		
        static NSURLRequest()
        {
            if (_CoreInit._initialized)
            {
            }
        }
		
		/// <summary>
		/// Creates and initializes a NSURLRequest with the given URL. 
 		/// </summary>
		public NSURLRequest(NSURL URL) : base(_newHelper)
        {
            // A null URL is sent as an empty ID string. If native code returns no ID, _uuid stays
            // null.
            string uuid = UP_NSURLRequest_alloc_initWithURL_("NSURLRequest", URL != null ? URL.Uuid : "");
            if(uuid != null && uuid.Length > 0)
            {
                this._Init("NSURLRequest", uuid);
            } 
            else 
            {
                // Invalid native reference
                // Clean up all references
                _uuid = null;
            }
        }
		 
		/// <summary>
		/// Returns the receiver’s URL. 
		/// </summary>
		public virtual NSURL URL() {			
			string uuid = UP_NSURLRequest_URL(Uuid);
			// The native ID is wrapped through _ObjectCache._Create. The cast gives null if the
			// result is not an NSURL.
			return _ObjectCache._Create(typeof(NSURL), uuid) as NSURL;
		}
	}	
}
