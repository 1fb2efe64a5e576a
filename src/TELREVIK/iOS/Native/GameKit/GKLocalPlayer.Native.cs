/*
 * Declares the native calls for the local Game Center player: getting it, checking authentication,
 * setting the authenticate handler, authenticating, loading friends and registering a listener.
 * Handlers and listeners cross as strings, and each call after the first takes the player's native
 * id.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKLocalPlayer : GKPlayer
	{
		[DllImport ("__Internal")] protected static extern string UP_GKLocalPlayer_localPlayer ();
		[DllImport ("__Internal")] protected static extern bool UP_GKLocalPlayer_get_authenticated (string objUuid);
		[DllImport ("__Internal")] protected static extern void UP_GKLocalPlayer_set_authenticateHandler (string objUuid, string value);
		[DllImport ("__Internal")] protected static extern void UP_GKLocalPlayer_authenticateWithCompletionHandler_ (string objUuid, string completionHandler);
		[DllImport ("__Internal")] protected static extern void UP_GKLocalPlayer_loadFriendsWithCompletionHandler_ (string objUuid, string completionHandler);
		[DllImport ("__Internal")] protected static extern void UP_GKLocalPlayer_registerListener_ (string objUuid, string listener);
	}
}
