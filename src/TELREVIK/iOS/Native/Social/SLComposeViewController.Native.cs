/*
 * Binds the native compose-sheet calls: a factory and an availability check keyed only by a
 * service-type string, and objUuid-keyed calls that set the completion handler, add an image or
 * URL, and set the initial text.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Social
{
	public partial class SLComposeViewController
	{
		[DllImport ("__Internal")]
		protected extern static void UP_SLComposeViewController_set_completionHandler (string objUuid, string value);

		[DllImport ("__Internal")]
		protected extern static string UP_SLComposeViewController_composeViewControllerForServiceType_ (string serviceType);

		[DllImport ("__Internal")]
		protected extern static bool UP_SLComposeViewController_isAvailableForServiceType_ (string serviceType);

		/// <summary>
		/// The image and URL go across as strings, and each add returns the native call's bool
		/// result.
		/// </summary>
		[DllImport ("__Internal")]
		protected extern static bool UP_SLComposeViewController_addImage_ (string objUuid, string image);

		[DllImport ("__Internal")]
		protected extern static bool UP_SLComposeViewController_addURL_ (string objUuid, string url);

		[DllImport ("__Internal")]
		protected extern static bool UP_SLComposeViewController_setInitialText_ (string objUuid, string text);
	}
}
