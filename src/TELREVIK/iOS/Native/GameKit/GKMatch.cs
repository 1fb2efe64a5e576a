using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKMatch : NSObject
	{
		/// <summary>
		/// The read forces the static initialization of _GameKitInit, and only the read matters.
		/// </summary>
		static GKMatch ()
		{
			if (_GameKitInit._initialized) {
			}
		}

		/// <summary>
		/// Delegate used to receive messages about a match. Required before starting a match.
		/// </summary>
		public virtual GKMatchDelegate Delegate {
			set {
				UP_GKMatch_set_delegate (
					this.Uuid,
					value != null ? value.Uuid : ""
				);
			}
		}
		
		/// <summary>
		/// The player IDs of all other players in the match.
		/// </summary>
		public virtual object[] playerIDs {
			get {
				// Player IDs come back as one serialized value. The result is null unless it
				// deserializes to an array.
				return _Serializer._Deserialize( UP_GKMatch_get_playerIDs (this.Uuid) ) as object[];
			}
		}

		/// <summary>
		/// Disconnect
		/// </summary>
		public virtual void Disconnect ()
		{
			UP_GKMatch_disconnect (this.Uuid);
		}

		/// <summary>
		/// Sends data to all players in the match.
		/// </summary>
		public virtual bool SendDataToAllPlayers (NSData data, GKMatchSendDataMode mode, NSError error)
		{
			// mode is sent as its integer value. A null data or error is sent without a native
			// key.
			return UP_GKMatch_sendDataToAllPlayers_withDataMode_error_ (
				this.Uuid, // me
				data != null ? data.Uuid : "", // data
				(int) mode, // mode
				error != null ? error.Uuid : "" // error
			);
		}

		#region GKMatchDelegate

		/// <summary>
		/// Event arguments for a failed match.
		/// </summary>
		public partial class DidFailEventArgs : System.EventArgs
		{
			public DidFailEventArgs (NSError error)
			{
				this.error = error;
			}
		}

		/// <summary>
		/// Event arguments for data received from a player.
		/// </summary>
		public partial class DidReceiveEventArgs : System.EventArgs
		{
			public DidReceiveEventArgs (NSData data, string playerID)
			{
				this.data = data;
				this.playerID = playerID;
			}
		}

		/// <summary>
		/// Event arguments for a change in a player's connection state.
		/// </summary>
		public partial class PlayerDidChangeStateEventArgs : System.EventArgs
		{
			public PlayerDidChangeStateEventArgs (string playerID, GKPlayerConnectionState state)
			{
				this.playerID = playerID;
				this.state = state;
			}
		}

		/// <summary>
		/// The match delegate to handle match events.
		/// </summary>
		internal partial class _GKMatchDelegate : GKMatchDelegate {
			/// <summary>
			/// Each override raises its handlers with the match as sender and does nothing when
			/// none are attached.
			/// </summary>
			public override void DidFail (GKMatch match, NSError error)
			{
				if (_DidFailHandlers != null) {
					_DidFailHandlers (match, new DidFailEventArgs (error));
				}
			}
			public override void DidReceive (GKMatch match, NSData data, string playerID)
			{
				if (_DidReceiveHandlers != null) {
					_DidReceiveHandlers (match, new DidReceiveEventArgs (data, playerID));
				}
			}
			public override void PlayerDidChangeState (GKMatch match, string playerID, GKPlayerConnectionState state)
			{
				if (_PlayerDidChangeStateHandlers != null) {
					_PlayerDidChangeStateHandlers (match, new PlayerDidChangeStateEventArgs (playerID, state));
				}
			}
			/// <summary>
			/// With no handler attached, reinvitation is declined by returning false.
			/// </summary>
			public override bool ShouldReinvitePlayer (GKMatch match, string playerID)
			{
				if (_ShouldReinvitePlayerHandler != null) {
					return _ShouldReinvitePlayerHandler (match, playerID);
				}
				return false;
			}
		}
		#endregion

		/// <summary>
		/// Returns the GKVoiceChat specified by the name.
		/// </summary>
		public virtual GKVoiceChat VoiceChat (string name)
		{
			// The returned wrapper is built from the native key for the named chat.
			var uuid = UP_GKMatch_voiceChatWithName_ (
				this.Uuid, // me
				name // name
			);
			return _ObjectCache._Create (typeof(GKVoiceChat), uuid) as GKVoiceChat;
		}
	}
}
