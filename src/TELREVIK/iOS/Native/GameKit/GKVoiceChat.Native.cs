/*
 * Declares the native calls for a voice chat: setting it active, setting its player-state update
 * handler, and starting and stopping it, each by the chat's native id.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKVoiceChat : NSObject
	{
		[DllImport ("__Internal")] protected static extern void UP_GKVoiceChat_set_active (string objUuid, bool value);
		[DllImport ("__Internal")] protected static extern void UP_GKVoiceChat_set_playerStateUpdateHandler (string objUuid, string value);
		[DllImport ("__Internal")] protected static extern void UP_GKVoiceChat_start (string objUuid);
		[DllImport ("__Internal")] protected static extern void UP_GKVoiceChat_stop (string objUuid);
	}
}
