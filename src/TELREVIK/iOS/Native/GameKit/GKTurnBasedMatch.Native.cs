/*
 * Declares the native getters for a turn-based match's current participant, match ID and
 * participants, each taking the match's native id.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKTurnBasedMatch : NSObject
	{
		[DllImport ("__Internal")] protected static extern string UP_GKTurnBasedMatch_get_currentParticipant (string objUuid);
		[DllImport ("__Internal")] protected static extern string UP_GKTurnBasedMatch_get_matchID (string objUuid);
		[DllImport ("__Internal")] protected static extern string UP_GKTurnBasedMatch_get_participants (string objUuid);
	}
}
