/*
 * Exposes a native download object's properties to C#. Each getter passes this object's Uuid to an
 * imported native function and handles the result in one of three ways: it returns a primitive
 * directly, casts an int into SKDownloadState, or turns a handle string into a managed wrapper
 * through _ObjectCache._Create. Nothing is cached on the managed side, so each read makes a fresh
 * native call.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.StoreKit {
	/// <summary>
	/// The assigned numbers are what the native int maps onto, not the order of declaration. An
	/// unlisted number still casts, into an unnamed value.
	/// </summary>
	public enum SKDownloadState
	 {
		Cancelled = 5,
		Active = 1,
		Finished = 3,
		Waiting = 0,
		Paused = 2,
		Failed = 4
	};
	
	public class SKDownload : NSObject {
		
		/// <summary>
		/// Reading _IAPInit._initialized makes the runtime initialize _IAPInit before this class is
		/// first used. The branch returns either way.
		/// </summary>
		static SKDownload () {
			if (_IAPInit._initialized == false) return;
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKDownload_get_contentIdentifier (string objUuid);
		public virtual string contentIdentifier {
			get {
				return UP_SKDownload_get_contentIdentifier (base.Uuid);
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKDownload_get_contentURL (string objUuid);
		public virtual NSURL contentURL {
			get {
				string handle = UP_SKDownload_get_contentURL (base.Uuid);
				return _ObjectCache._Create (typeof(NSURL), handle) as NSURL;
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern int UP_SKDownload_get_downloadState (string objUuid);
		public virtual SKDownloadState downloadState {
			get {
				int state = UP_SKDownload_get_downloadState (base.Uuid);
				return (SKDownloadState) state;
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKDownload_get_error (string objUuid);
		public virtual NSError error {
			get {
				string handle = UP_SKDownload_get_error (base.Uuid);
				return _ObjectCache._Create (typeof(NSError), handle) as NSError;
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern float UP_SKDownload_get_progress (string objUuid);
		public virtual float progress {
			get {
				return UP_SKDownload_get_progress (base.Uuid);
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKDownload_get_transaction (string objUuid);
		public virtual SKPaymentTransaction transaction {
			get {
				string handle = UP_SKDownload_get_transaction (base.Uuid);
				return _ObjectCache._Create (typeof(SKPaymentTransaction), handle) as SKPaymentTransaction;
			}
		}
	}
}
