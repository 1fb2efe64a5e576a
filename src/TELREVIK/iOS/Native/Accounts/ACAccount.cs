/*
 * Wraps a native account: each property read asks native code by this object's Uuid, and the
 * credential's returned uuid is turned into a managed wrapper through _ObjectCache._Create.
 */
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Accounts;

namespace TELREVIK.iOS.Native.Accounts {
public partial class ACAccount : NSObject {

  static ACAccount() {
    // Reading this field runs _SocialInit's static constructor first, so the plugin is set up
    // before any member here is used.
    if (!_SocialInit._initialized) {

    }
  }
  //--------------------------------------------------------------------------------------
  // Properties
  //--------------------------------------------------------------------------------------
  

  public virtual ACAccountCredential credential {
    get {
      string uuid = UP_ACAccount_get_credential(Uuid);
      return _ObjectCache._Create(typeof(ACAccountCredential),uuid) as ACAccountCredential;
    }
  }

  public virtual string username {
    get { return UP_ACAccount_get_username(Uuid); }
  }
}
}
