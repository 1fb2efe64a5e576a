/*
 * Reads the description of a native account type, queried by Uuid from native code on every access
 * rather than stored in managed state.
 */
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Accounts;

namespace TELREVIK.iOS.Native.Accounts {
public partial class ACAccountType : NSObject {

  static ACAccountType() {
    if (!_SocialInit._initialized) {

    }
  }
  //--------------------------------------------------------------------------------------
  // Properties
  //--------------------------------------------------------------------------------------
  

  public virtual string accountTypeDescription {
    get { return UP_ACAccountType_get_accountTypeDescription(Uuid); }
  }
}
}
