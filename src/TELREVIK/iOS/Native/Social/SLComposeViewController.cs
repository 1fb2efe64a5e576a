/*
 * Wraps the native social compose sheet: a static factory asks native code for a controller for a
 * service type and wraps the returned uuid, and instance methods pass this Uuid to native calls
 * that return a bool. The completion handler is stored in the callback cache, and a static
 * trampoline converts the native result on the main thread before calling it.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.Core;
using System.Collections.Generic;

namespace TELREVIK.iOS.Native.Social
{
	[Flags]
	public enum SLRequestMethod {
		GET = 0,
		POST = 1,
		DELETE = 2,
	};

	public enum SLComposeViewControllerResult {
		/// <summary>
		/// Cancelled is 0 and Done is 1, matching the integers converted in the completion
		/// callback.
		/// </summary>
		Cancelled,
		Done
	};

	public partial class SLComposeViewController : UIViewController
	{
		static SLComposeViewController ()
		{
        	if (!_SocialInit._initialized) {

        	}
		}

		
		public virtual Action<SLComposeViewControllerResult> completionHandler {
				// A null handler sends an empty string instead of a callback token.
				set { UP_SLComposeViewController_set_completionHandler(Uuid,value != null ? _CallbackCache._Add(_set_completionHandler_value_callback, value, this) : ""); }
			}

		public static SLComposeViewController ComposeViewController (string serviceType)
		{
			string uuid = UP_SLComposeViewController_composeViewControllerForServiceType_(serviceType);
			return _ObjectCache._Create (typeof(SLComposeViewController), uuid) as SLComposeViewController;
		}

		public static bool IsAvailable(string serviceType)
		{
			return UP_SLComposeViewController_isAvailableForServiceType_(serviceType);
		}

		private static System.Object _set_completionHandler_value_callback(Delegate _callbackGeneric,Dictionary<string,System.Object> args) {
	      CoreXT.RunOnMainThread(()=>{
	        Action<SLComposeViewControllerResult> callback = _callbackGeneric as Action<SLComposeViewControllerResult>;
	        SLComposeViewControllerResult result = (SLComposeViewControllerResult)Enum.ToObject(typeof(SLComposeViewControllerResult),args["result"]);
	        callback(result);
	      });
	      return null;
	    }

		public virtual bool AddImage (UIImage image)
		{
						// A null image or URL is passed as an empty string; the returned bool is
						// whatever native code reports.
						return UP_SLComposeViewController_addImage_(Uuid, image != null ? image.Uuid : "");
				
		}

		public virtual bool AddURL (NSURL url)
		{
						return UP_SLComposeViewController_addURL_(Uuid, url != null ? url.Uuid : "");
				
		}

		public virtual bool SetInitialText (string text)
		{
						return UP_SLComposeViewController_setInitialText_(Uuid, text);
				
		}
	}
}
