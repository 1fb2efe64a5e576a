/*
 * Calendar item with a static Reminder method that wraps the identifier native code returns for a
 * given store.
 */
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.EventKit
{
    public class EKReminder : EKCalendarItem
    {

        static EKReminder()
        {
            if (_PersonalInit._initialized)
            {
            }
        }

        [DllImport ("__Internal")]
        protected static extern string UP_EKReminder_reminderWithEventStore_(string eventStoreUuid);
        public static EKReminder Reminder( EKEventStore eventStore )
        {
            // A null store goes as an empty string; a result that is not an EKReminder yields null
            // through the as cast.
            string res = UP_EKReminder_reminderWithEventStore_((eventStore == null) ? "" : eventStore.Uuid);
            return _ObjectCache._Create( typeof(EKReminder), res ) as EKReminder;
        }
    }

}
