/*
 * Entity kinds passed to native code as ints: 0 for events, 1 for reminders.
 */
namespace TELREVIK.iOS.Native.EventKit {

    public enum EKEntityType : int {
        Event = 0,
        Reminder = 1
    }
}
