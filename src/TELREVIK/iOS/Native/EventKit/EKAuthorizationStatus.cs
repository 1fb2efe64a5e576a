/*
 * EventKit access states as int codes 0–3, cast directly from native results.
 */
namespace TELREVIK.iOS.Native.EventKit {

    public enum EKAuthorizationStatus : int {
        NotDetermined = 0,
        Restricted = 1,
        Denied = 2,
        Authorized = 3
    }
}
