/*
 * Shows a Game Center notification banner with a title and message, and optionally runs a
 * completion delegate on the main thread once native code reports back.
 */
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using System.Collections.Generic;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKNotificationBanner : NSObject
	{
		static GKNotificationBanner ()
		{
			if (_GameKitInit._initialized) {
			}
		}

		/// <summary>
		/// showBannerWithTitle:message:completionHandler
		/// </summary>
		public static void ShowBanner (string title, string message, System.Action completionHandler)
		{
			// There is no instance here, so the callback is registered with a null owner; title
			// and message are passed unchanged.
			UP_GKNotificationBanner_showBannerWithTitle_message_completionHandler_ (
				title, // title
				message, // message
				completionHandler != null ? _CallbackCache._Add (_showBannerWithTitle_message_completionHandler__completionHandler_callback, completionHandler, null) : "" // completionHandler
			);
		}
		
		private static object _showBannerWithTitle_message_completionHandler__completionHandler_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			Core.CoreXT.RunOnMainThread (() => {
				var _callback = _callbackGeneric as System.Action;
				_callback ();
			});
			return null;
		}

	}
}
