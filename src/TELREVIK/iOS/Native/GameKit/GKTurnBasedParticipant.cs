using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKTurnBasedParticipant : NSObject
	{
		/// <summary>
		/// The read forces the static initialization of _GameKitInit.
		/// </summary>
		static GKTurnBasedParticipant ()
		{
			if (_GameKitInit._initialized) {
			}
		}
		
		#region GKTurnBasedParticipant Properties

		/// <summary>
		/// The player id or null if this automatch participant has not yet accepted the invitation. This
		/// id can be loaded into a GKPlayer object using GKPlayer.LoadPlayers.
		/// </summary>
		public virtual string playerID {
			get {
				// Each access queries the native side, and the value is not cached here.
				return UP_GKTurnBasedParticipant_get_playerID (this.Uuid);
			}
		}
		

		#endregion
	}
}
