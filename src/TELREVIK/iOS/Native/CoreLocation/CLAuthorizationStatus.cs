/*
 * Location authorization states with int codes 0–3, cast directly from native results.
 */
namespace TELREVIK.iOS.Native.CoreLocation {

    public enum CLAuthorizationStatus : int {
        NotDetermined = 0,
        Restricted = 1,
        Denied = 2,
        Authorized = 3
    }

}
