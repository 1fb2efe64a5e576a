/*
 * Span codes sent to SaveEvent as ints: 0 for this event, 1 for future events.
 */
namespace TELREVIK.iOS.Native.EventKit {

    public enum EKSpan : int {
        ThisEvent = 0,
        FutureEvents = 1
    }

}
