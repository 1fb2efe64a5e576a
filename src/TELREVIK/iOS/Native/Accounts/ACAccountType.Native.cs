/*
 * Declares the native getter for an account type's description text, looked up by the type's uuid.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Accounts {
public partial class ACAccountType {
  [DllImport ("__Internal",EntryPoint="UP_ACAccountType_get_accountTypeDescription")]
  protected extern static string UP_ACAccountType_get_accountTypeDescription(string objUuid);
}
}
