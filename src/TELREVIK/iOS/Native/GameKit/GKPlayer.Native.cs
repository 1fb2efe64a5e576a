/*
 * Declares the native calls for a player: reading its alias, display name and player ID by native
 * id, loading players for identifiers, and loading a photo of a given size. Loading by identifiers
 * is the one call without an object id.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKPlayer : NSObject
	{
		[DllImport ("__Internal")] protected static extern string UP_GKPlayer_get_alias (string objUuid);
		[DllImport ("__Internal")] protected static extern string UP_GKPlayer_get_displayName (string objUuid);
		[DllImport ("__Internal")] protected static extern string UP_GKPlayer_get_playerID (string objUuid);
		[DllImport ("__Internal")] protected static extern void UP_GKPlayer_loadPlayersForIdentifiers_withCompletionHandler_ (string identifiers, string completionHandler);
		[DllImport ("__Internal")] protected static extern void UP_GKPlayer_loadPhotoForSize_withCompletionHandler_ (string objUuid, int size, string completionHandler);
	}
}
