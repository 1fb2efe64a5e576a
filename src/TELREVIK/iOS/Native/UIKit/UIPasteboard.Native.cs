/*
 * Binds private native pasteboard calls: one returns the general pasteboard as a string, and two
 * read and write the string of the pasteboard given by objUuid. The constructor only hands its
 * helper to NSObject.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.UIKit {
	public partial class UIPasteboard : NSObject {

		[DllImport ("__Internal")]
		private static extern string UP_UIPasteboard_generalPasteboard();
		[DllImport ("__Internal")]
		private static extern string UP_UIPasteboard_get_string(string objUuid);
		[DllImport ("__Internal")]
		private static extern void UP_UIPasteboard_set_string(string objUuid, string value);

		public UIPasteboard(_IosBaseClass._NewHelper helper) : base(helper) {
		}
	}
}
