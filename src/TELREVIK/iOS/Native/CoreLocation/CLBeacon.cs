using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.CoreLocation
{
    /// <summary>
    /// Managed wrapper for the native CLBeacon; wrappers come from the beacon ranging events.
    /// </summary>
    public class CLBeacon : NSObject
    {
    }

}
