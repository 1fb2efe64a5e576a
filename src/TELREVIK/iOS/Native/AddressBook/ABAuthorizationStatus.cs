/*
 * Authorization states as int codes 0–3, matching native integer results.
 */
namespace TELREVIK.iOS.Native.AddressBook {

    public enum ABAuthorizationStatus : int {
        NotDetermined = 0,
        Restricted = 1,
        Denied = 2,
        Authorized = 3
    }
}
