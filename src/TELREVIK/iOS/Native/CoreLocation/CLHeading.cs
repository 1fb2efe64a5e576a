/*
 * NSObject subclass whose static constructor reads _PersonalInit._initialized, forcing native
 * setup to run first.
 */
using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreLocation
{

    public class CLHeading : NSObject
    {

        static CLHeading()
        {
            if (_PersonalInit._initialized)
            {
            }
        }
    }

}
