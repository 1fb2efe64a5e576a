/*
 * Declares the native getters for an invite's inviter, player attributes and player group, each
 * looked up by the invite's native id.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit {
public partial class GKInvite : NSObject
{
	[DllImport("__Internal")]
	protected static extern string UP_GKInvite_get_inviter(string objUuid);
	
	[DllImport("__Internal")]
	protected static extern uint UP_GKInvite_get_playerAttributes(string objUuid);
	
	[DllImport("__Internal")]
	protected static extern uint UP_GKInvite_get_playerGroup(string objUuid);
}}
