/*
 * Wraps a native asset group named by its Uuid; Value sends a property name to the native side and
 * returns the deserialized result.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.AssetsLibrary {
	public partial class ALAssetsGroup : NSObject {

		static ALAssetsGroup() {
			if (_CoreExtrasInit._initialized) {
			}
		}

		public virtual object Value(
			string property
		) {
			return _Serializer._Deserialize(UP_ALAssetsGroup_valueForProperty_(Uuid, property));
		}

		
	}
}
