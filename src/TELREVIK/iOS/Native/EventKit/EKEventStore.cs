/*
 * Wraps a native event store that the constructor allocates; every call sends this store's Uuid
 * plus the Uuids of argument objects, with null objects sent as empty strings. Dates travel as
 * seconds since 1970-01-01 UTC and calendar lists as one serialized string, while results return
 * as identifiers wrapped through _ObjectCache or strings decoded by _Serializer. Access requests
 * finish later through a registered static callback that forwards to the caller's delegate on the
 * main thread.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.EventKit
{

    public class EKEventStore : NSObject
    {

        public const string EKEventStoreChangedNotification = "EKEventStoreChangedNotification";

        static EKEventStore()
        {
            if (_PersonalInit._initialized)
            {
            }
        }

        public EKEventStore()
            : base( _IosBaseClass._newHelper )
        {
            string uuid = _IosBaseClass.UP_NSObject_alloc_init( "EKEventStore" );
            // A null or empty identifier signals failed allocation; _uuid stays null so this
            // wrapper is not bound.
            if ((uuid != null) && (uuid.Length > 0))
            {
                _Init( "EKEventStore", uuid );
            }
            else
            {
                _uuid = null;
            }
        }

        [DllImport ("__Internal")]
        protected static extern int UP_EKEventStore_authorizationStatusForEntityType_(int entityType);
        /// <summary>
        /// Static, so no store instance is needed; native integers outside 0–3 still cast without
        /// error, producing an unnamed EKAuthorizationStatus value.
        /// </summary>
        public static EKAuthorizationStatus AuthorizationStatus( EKEntityType entityType )
        {
            int res = UP_EKEventStore_authorizationStatusForEntityType_((int) entityType);
            return (EKAuthorizationStatus) res;
        }

        [DllImport ("__Internal")]
        protected static extern string UP_EKEventStore_get_defaultCalendarForNewEvents(string objUuid);

        public virtual EKCalendar defaultCalendarForNewEvents {
            get {
                string res = UP_EKEventStore_get_defaultCalendarForNewEvents(this.Uuid);
                // Returns null when _ObjectCache._Create gives something that is not an
                // EKCalendar, because of the as cast; the reminders getter works the same way.
                return _ObjectCache._Create( typeof(EKCalendar), res ) as EKCalendar;
            }
        }

        [DllImport ("__Internal")]
        protected static extern string UP_EKEventStore_get_defaultCalendarForNewReminders(string objUuid);

        public virtual EKCalendar defaultCalendarForNewReminders {
            get {
                string res = UP_EKEventStore_get_defaultCalendarForNewReminders(this.Uuid);
                return _ObjectCache._Create( typeof(EKCalendar), res ) as EKCalendar;
            }
        }

        [DllImport ("__Internal")]
        protected static extern bool UP_EKEventStore_commit_(string objUuid, string error);
        public virtual bool Commit( NSError error )
        {
            return UP_EKEventStore_commit_(this.Uuid, (error == null) ? "" : error.Uuid);
        }

        [DllImport ("__Internal")]
        protected static extern string UP_EKEventStore_eventsMatchingPredicate_(string objUuid, string predicate);
        public virtual object[] EventsMatchingPredicate( NSPredicate predicate )
        {
            string res = UP_EKEventStore_eventsMatchingPredicate_(this.Uuid, (predicate == null) ? "" : predicate.Uuid);
            // The result string is decoded by _Serializer; if it does not decode to an object
            // array, the method returns null.
            return _Serializer._Deserialize(res) as object[];
        }

        [DllImport ("__Internal")]
        protected static extern string UP_EKEventStore_predicateForEventsWithStartDate_endDate_calendars_(string objUuid, double startDate, double endDate, string calendars);
        public virtual NSPredicate PredicateForEvents( System.DateTime startDate, System.DateTime endDate, object[] calendars )
        {
            // Example: a startDate of 1970-01-02 00:00 UTC is sent as 86400 seconds, and the whole
            // calendars array goes as one serialized string.
            string res = UP_EKEventStore_predicateForEventsWithStartDate_endDate_calendars_(this.Uuid, (startDate.ToUniversalTime() - new System.DateTime(1970,1,1)).TotalSeconds, (endDate.ToUniversalTime() - new System.DateTime(1970,1,1)).TotalSeconds, _Serializer._Serialize(calendars));
            return _ObjectCache._Create( typeof(NSPredicate), res ) as NSPredicate;
        }

        [DllImport ("__Internal")]
        protected static extern bool UP_EKEventStore_removeReminder_commit_error_(string objUuid, string reminder, bool commit, string error);
        public virtual bool RemoveReminder( EKReminder reminder, bool commit, NSError error )
        {
            return UP_EKEventStore_removeReminder_commit_error_(this.Uuid, (reminder == null) ? "" : reminder.Uuid, commit, (error == null) ? "" : error.Uuid);
        }

        [DllImport ("__Internal")]
        protected static extern void UP_EKEventStore_requestAccessToEntityType_completion_(string objUuid, int entityType, string completion);
        public virtual void RequestAccessToEntityType( EKEntityType entityType, Action<bool, NSError> completion )
        {
            // Without a completion, native code gets an empty string and nothing is registered;
            // otherwise _CallbackCache._Add registers the delegate with this store and its string
            // result is sent instead.
            UP_EKEventStore_requestAccessToEntityType_completion_(this.Uuid, (int) entityType, (completion != null) ? _CallbackCache._Add(_requestAccessToEntityType_completion__completion_callback, completion, this) : "");
        }
        /// <summary>
        /// Called with the registered delegate and a dictionary of native arguments; it hands the
        /// conversion and the call to CoreXT.RunOnMainThread and returns null as its own result.
        /// </summary>
        private static object _requestAccessToEntityType_completion__completion_callback( System.Delegate _callbackGeneric, System.Collections.Generic.Dictionary<string, object> args)
        {
            CoreXT.RunOnMainThread(delegate {
                Action<bool, NSError> _callback = _callbackGeneric as Action<bool, NSError>;
                // Convert.ChangeType accepts a boxed bool or values such as 1 or "True"; a missing
                // granted or error key throws KeyNotFoundException inside the main-thread
                // delegate.
                bool granted = (bool) Convert.ChangeType(args["granted"], typeof(bool));
                // The error entry is read as a string identifier and wrapped as NSError; a
                // non-string entry becomes null before wrapping.
                NSError error = _ObjectCache._Create( typeof(NSError), args["error"] as string ) as NSError;
                _callback(granted, error);
            });
            return null;
        }

        [DllImport ("__Internal")]
        protected static extern bool UP_EKEventStore_saveCalendar_commit_error_(string objUuid, string calendar, bool commit, string error);
        public virtual bool SaveCalendar( EKCalendar calendar, bool commit, NSError error )
        {
            return UP_EKEventStore_saveCalendar_commit_error_(this.Uuid, (calendar == null) ? "" : calendar.Uuid, commit, (error == null) ? "" : error.Uuid);
        }

        [DllImport ("__Internal")]
        protected static extern bool UP_EKEventStore_saveEvent_span_error_(string objUuid, string anEvent, int span, string error);
        public virtual bool SaveEvent( EKEvent anEvent, EKSpan span, NSError error )
        {
            // EKSpan is sent as its int value, 0 for ThisEvent and 1 for FutureEvents.
            return UP_EKEventStore_saveEvent_span_error_(this.Uuid, (anEvent == null) ? "" : anEvent.Uuid, (int) span, (error == null) ? "" : error.Uuid);
        }

        [DllImport ("__Internal")]
        protected static extern bool UP_EKEventStore_saveReminder_commit_error_(string objUuid, string reminder, bool commit, string error);
        public virtual bool SaveReminder( EKReminder reminder, bool commit, NSError error )
        {
            return UP_EKEventStore_saveReminder_commit_error_(this.Uuid, (reminder == null) ? "" : reminder.Uuid, commit, (error == null) ? "" : error.Uuid);
        }
    }

}
