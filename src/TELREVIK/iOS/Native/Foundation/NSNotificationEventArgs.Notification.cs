/*
 * Adds the notification field that notification event arguments carry.
 */
namespace TELREVIK.iOS.Native.Foundation
{
	public partial class NSNotificationEventArgs
	{
		public readonly NSNotification notification;
	}
}
