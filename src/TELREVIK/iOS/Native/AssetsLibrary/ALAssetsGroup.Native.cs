/*
 * Gives ALAssetsGroup a private native call that reads a named property of the group by uuid, and
 * a constructor that passes the creation helper straight to NSObject.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.AssetsLibrary {
	public partial class ALAssetsGroup : NSObject {

		[DllImport ("__Internal")]
		private static extern string UP_ALAssetsGroup_valueForProperty_(string objUuid, string property);

		public ALAssetsGroup(_IosBaseClass._NewHelper helper) : base(helper) {
		}
	}
}
