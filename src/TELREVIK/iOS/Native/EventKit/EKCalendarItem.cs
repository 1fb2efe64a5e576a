/*
 * Base for events and reminders: it sets the calendar, reads and writes the title, and attaches
 * alarms, each by passing this item's Uuid and any argument's Uuid to a natively linked function.
 */
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.EventKit
{
    public class EKCalendarItem : EKObject
    {

        static EKCalendarItem()
        {
            if (_PersonalInit._initialized)
            {
            }
        }

        [DllImport ("__Internal")]
        protected static extern void UP_EKCalendarItem_set_calendar(string objUuid, string value);

        public virtual EKCalendar calendar {
            set {
                // A null calendar is sent as an empty string rather than null, the same rule
                // AddAlarm applies to a null alarm.
                UP_EKCalendarItem_set_calendar(this.Uuid, (value == null) ? "" : value.Uuid);
            }
        }

        [DllImport ("__Internal")]
        protected static extern string UP_EKCalendarItem_get_title(string objUuid);

        [DllImport ("__Internal")]
        protected static extern void UP_EKCalendarItem_set_title(string objUuid, string value);

        public virtual string title {
            get {
                return UP_EKCalendarItem_get_title(this.Uuid);
            }
            set {
                // Strings pass through unchanged, so a null title reaches native code as a null
                // pointer, not an empty string.
                UP_EKCalendarItem_set_title(this.Uuid, value);
            }
        }

        [DllImport ("__Internal")]
        protected static extern void UP_EKCalendarItem_addAlarm_(string objUuid, string alarm);
        public virtual void AddAlarm( EKAlarm alarm )
        {
            UP_EKCalendarItem_addAlarm_(this.Uuid, (alarm == null) ? "" : alarm.Uuid);
        }
    }

}
