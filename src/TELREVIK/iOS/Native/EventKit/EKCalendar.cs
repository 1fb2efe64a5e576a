/*
 * EKObject subclass whose static constructor reads _PersonalInit._initialized, forcing native
 * setup to run first.
 */
using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.EventKit
{
    public class EKCalendar : EKObject
    {

        static EKCalendar()
        {
            if (_PersonalInit._initialized)
            {
            }
        }
    }

}
