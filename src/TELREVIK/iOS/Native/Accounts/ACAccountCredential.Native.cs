/*
 * Declares the native getter for a credential's OAuth token, taking the credential's uuid string.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Accounts {
public partial class ACAccountCredential {
  [DllImport ("__Internal",EntryPoint="UP_ACAccountCredential_get_oauthToken")]
  protected extern static string UP_ACAccountCredential_get_oauthToken(string objUuid);
}
}
