/*
 * Wraps the native pasteboard: GeneralPasteboard wraps a native Uuid via _ObjectCache, and String
 * reads and writes text through that Uuid on each access without storing it.
 */
using System;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.UIKit {
	public partial class UIPasteboard : NSObject {

		static UIPasteboard() {
			if (_CoreExtrasInit._initialized) {
			}
		}

		public virtual string String {
			get {
				return UP_UIPasteboard_get_string(Uuid);
			}
			set {
				UP_UIPasteboard_set_string(Uuid, value);
			}
		}

		public static UIPasteboard GeneralPasteboard() {
			string uuid = UP_UIPasteboard_generalPasteboard();

			return _ObjectCache._Create(typeof(UIPasteboard), uuid) as UIPasteboard;
		}
		
	}
}
