using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKTurnBasedMatch : NSObject
	{
		/// <summary>
		/// The read forces the static initialization of _GameKitInit.
		/// </summary>
		static GKTurnBasedMatch ()
		{
			if (_GameKitInit._initialized) {
			}
		}

		#region GKTurnBasedMatch Properties

		/// <summary>
		/// The participant whose turn it currently is in this match.
		/// </summary>
		public virtual GKTurnBasedParticipant currentParticipant {
			get {
				// Read from the native side on each access and wrapped through the object cache.
				return _ObjectCache._Create (typeof(GKTurnBasedParticipant), UP_GKTurnBasedMatch_get_currentParticipant (this.Uuid)) as GKTurnBasedParticipant;
			}
		}
		

		/// <summary>
		/// the unique identifier for the match. May be used to load a turn-based match.
		/// </summary>
		public virtual string matchID {
			get {
				return UP_GKTurnBasedMatch_get_matchID (this.Uuid);
			}
		}
		

		/// <summary>
		/// The participants in this match. New participants may be added up until it is their turn and
		/// only on the device which is currently the current player controlling the match.
		/// </summary>
		public virtual object[] participants {
			get {
				// Participants come back serialized. The result is null unless it deserializes to
				// an array.
				return _Serializer._Deserialize (UP_GKTurnBasedMatch_get_participants (this.Uuid)) as object[];
			}
		}

		
		#endregion
	}
}
