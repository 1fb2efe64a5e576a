/*
 * Subclass of CLRegion whose static constructor reads _PersonalInit._initialized so native setup
 * runs before the class is used.
 */
using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreLocation
{

    public class CLBeaconRegion : CLRegion
    {

        static CLBeaconRegion()
        {
            if (_PersonalInit._initialized)
            {
            }
        }

    }

}
