/*
 * Calendar item whose start and end dates cross to and from native code as double seconds since
 * 1970-01-01 UTC; the static Event method wraps the identifier native code returns for a given
 * store.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.EventKit
{

    public class EKEvent : EKCalendarItem
    {

        static EKEvent()
        {
            if (_PersonalInit._initialized)
            {
            }
        }

        [DllImport ("__Internal")]
        protected static extern double UP_EKEvent_get_endDate(string objUuid);

        [DllImport ("__Internal")]
        protected static extern void UP_EKEvent_set_endDate(string objUuid, double value);

        [DllImport ("__Internal")]
        protected static extern double UP_EKEvent_get_startDate(string objUuid);

        [DllImport ("__Internal")]
        protected static extern void UP_EKEvent_set_startDate(string objUuid, double value);

        public virtual System.DateTime endDate {
            get {
                // Native seconds are added to an epoch of Unspecified kind, which ToLocalTime
                // treats as UTC; for example 3600 becomes 01:00 UTC shown in local time.
                return new System.DateTime(1970,1,1).AddSeconds(UP_EKEvent_get_endDate(this.Uuid)).ToLocalTime();
            }
            set {
                // Unspecified values are treated as local time by ToUniversalTime before the epoch
                // is subtracted, so 1970-01-01 01:00 UTC sends 3600.
                UP_EKEvent_set_endDate(this.Uuid, (value.ToUniversalTime() - new System.DateTime(1970,1,1)).TotalSeconds);
            }
        }

        public virtual System.DateTime startDate {
            get {
                return new System.DateTime(1970,1,1).AddSeconds(UP_EKEvent_get_startDate(this.Uuid)).ToLocalTime();
            }
            set {
                UP_EKEvent_set_startDate(this.Uuid, (value.ToUniversalTime() - new System.DateTime(1970,1,1)).TotalSeconds);
            }
        }

        [DllImport ("__Internal")]
        protected static extern string UP_EKEvent_eventWithEventStore_(string eventStoreUuid);
        public static EKEvent Event( EKEventStore eventStore )
        {
            // A null store is sent as an empty string; the returned identifier is wrapped through
            // _ObjectCache, and the as cast yields null if that object is not an EKEvent.
            string res = UP_EKEvent_eventWithEventStore_((eventStore == null) ? "" : eventStore.Uuid);
            return _ObjectCache._Create( typeof(EKEvent), res ) as EKEvent;
        }
    }

}
