/*
 * Wraps the native file manager: DefaultManager gets a Uuid from the native side and builds the
 * wrapper through _ObjectCache, and instance calls pass that Uuid back. Ubiquity identity changes
 * reach the event through the default notification center.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.Foundation {
	public partial class NSFileManager : NSObject {

		static NSFileManager() {
			if (_CoreExtrasInit._initialized) {
			}
		}

		public event EventHandler<NSNotificationEventArgs> UbiquityIdentityDidChange {
			add {
				// Registers the handler under the ubiquity identity notification name with this
				// manager as the observed object; remove passes the same three arguments.
				NSNotificationCenter.DefaultCenter().AddObserver(NSUbiquityIdentityDidChangeNotification, this, value);
			}
			remove {
				NSNotificationCenter.DefaultCenter().RemoveObserver(NSUbiquityIdentityDidChangeNotification, this, value);
			}
		}

		public static bool InstancesRespondToSelector(
			string	selectorName
			) {
			// Asks by class name, so the answer concerns the NSFileManager class, not this
			// instance.
			return UP_NSObject_instancesRespondToSelector("NSFileManager", selectorName);
		}
		
		public static NSFileManager DefaultManager() {
			string uuid = UP_NSFileManager_defaultManager();

			return _ObjectCache._Create(typeof(NSFileManager), uuid) as NSFileManager;
		}
		
		public virtual object UbiquityIdentityToken() {
			return _Serializer._Deserialize(UP_NSFileManager_ubiquityIdentityToken(Uuid));
		}
		
	}
}
