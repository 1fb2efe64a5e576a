/*
 * Declares native getters for an account's credential and username. Each EntryPoint names the
 * exported symbol, which matches the method name here.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Accounts {
public partial class ACAccount {
  [DllImport ("__Internal",EntryPoint="UP_ACAccount_get_credential")]
  protected extern static string UP_ACAccount_get_credential(string objUuid);

  [DllImport ("__Internal",EntryPoint="UP_ACAccount_get_username")]
  protected extern static string UP_ACAccount_get_username(string objUuid);
}
}
