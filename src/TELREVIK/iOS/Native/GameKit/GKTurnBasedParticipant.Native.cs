/*
 * Declares the native getter for a turn-based participant's player ID, looked up by its native id.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKTurnBasedParticipant : NSObject
	{
		[DllImport ("__Internal")] protected static extern string UP_GKTurnBasedParticipant_get_playerID (string objUuid);
	}
}
