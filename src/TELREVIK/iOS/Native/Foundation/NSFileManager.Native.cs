/*
 * Declares native calls for the shared file manager and its iCloud identity token, both passed as
 * uuid strings. Also holds the identity-change notification name and the constructor that passes
 * the helper to NSObject.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	public partial class NSFileManager : NSObject {

		public const string NSUbiquityIdentityDidChangeNotification = "NSUbiquityIdentityDidChangeNotification";

		[DllImport ("__Internal")]
		private static extern string UP_NSFileManager_defaultManager();
		[DllImport ("__Internal")]
		private static extern string UP_NSFileManager_ubiquityIdentityToken(string objUuid);

		public NSFileManager(_IosBaseClass._NewHelper helper) : base(helper) {
		}
	}
}
