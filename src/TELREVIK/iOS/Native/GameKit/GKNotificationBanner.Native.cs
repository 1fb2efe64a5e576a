/*
 * Declares the native call that shows a banner from a title, a message and a completion handler;
 * it takes no object id.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKNotificationBanner : NSObject
	{
		[DllImport ("__Internal")] protected static extern void UP_GKNotificationBanner_showBannerWithTitle_message_completionHandler_ (string title, string message, string completionHandler);
	}
}
