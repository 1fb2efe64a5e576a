/*
 * Declares the native calls for the shared matchmaker: getting it, setting its invite handler, and
 * finding a match for a request. The matchmaker is named by its native id.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKMatchmaker : NSObject
	{
		[DllImport ("__Internal")] protected static extern string UP_GKMatchmaker_sharedMatchmaker ();
		[DllImport ("__Internal")] protected static extern void UP_GKMatchmaker_set_inviteHandler (string objUuid, string value);
		[DllImport ("__Internal")] protected static extern void UP_GKMatchmaker_findMatchForRequest_withCompletionHandler_ (string objUuid, string request, string completionHandler);
	}
}
