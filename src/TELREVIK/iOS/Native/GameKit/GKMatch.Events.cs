/*
 * Exposes a match's native calls and turns its delegate callbacks into C# events. Every event add,
 * and the ShouldReinvitePlayer setter, goes through _EventDelegate. The first time, it makes one
 * _GKMatchDelegate and sets it as Delegate; handlers are then stored in that object's fields for
 * later callbacks. Removing before any add does nothing, because the remove accessors skip a null
 * delegate instead of creating one.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKMatch : NSObject
	{
		[DllImport ("__Internal")] protected static extern void UP_GKMatch_set_delegate (string objUuid, string value);
		[DllImport ("__Internal")] protected static extern string UP_GKMatch_get_playerIDs (string objUuid);
		[DllImport ("__Internal")] protected static extern void UP_GKMatch_disconnect (string objUuid);
		/// <summary>
		/// The data and error cross as strings and the data mode as an int, all after the match's
		/// native id.
		/// </summary>
		[DllImport ("__Internal")] protected static extern bool UP_GKMatch_sendDataToAllPlayers_withDataMode_error_ (string objUuid, string data, int mode, string error);
		[DllImport ("__Internal")] protected static extern string UP_GKMatch_voiceChatWithName_ (string objUuid, string name);

		/// <summary>
		/// Made and set as the Delegate on the first handler added, then kept: Delegate is
		/// write-only, so it cannot be compared as UIImagePickerController does.
		/// </summary>
		private _GKMatchDelegate _matchDelegate;

		private _GKMatchDelegate _EventDelegate ()
		{
			if (_matchDelegate == null) {
				_matchDelegate = new _GKMatchDelegate ();
				// Assigned only here, once, which is what connects native callbacks to the handler
				// fields below.
				Delegate = _matchDelegate;
			}
			return _matchDelegate;
		}

		public event EventHandler<DidFailEventArgs> DidFail {
			add { _EventDelegate ()._DidFailHandlers += value; }
			remove { if (_matchDelegate != null) { _matchDelegate._DidFailHandlers -= value; } }
		}

		public event EventHandler<DidReceiveEventArgs> DidReceive {
			add { _EventDelegate ()._DidReceiveHandlers += value; }
			remove { if (_matchDelegate != null) { _matchDelegate._DidReceiveHandlers -= value; } }
		}

		public event EventHandler<PlayerDidChangeStateEventArgs> PlayerDidChangeState {
			add { _EventDelegate ()._PlayerDidChangeStateHandlers += value; }
			remove { if (_matchDelegate != null) { _matchDelegate._PlayerDidChangeStateHandlers -= value; } }
		}

		/// <summary>
		/// Answers whether a disconnected player should be invited back; null declines.
		/// </summary>
		public Func<GKMatch, string, bool> ShouldReinvitePlayer {
			// Replaces rather than combines: a Func holds one answer, so the last value set wins.
			// Setting it also creates and installs the delegate.
			set { _EventDelegate ()._ShouldReinvitePlayerHandler = value; }
		}

		public partial class DidFailEventArgs
		{
			public readonly NSError error;
		}

		public partial class DidReceiveEventArgs
		{
			public readonly NSData data;
			public readonly string playerID;
		}

		public partial class PlayerDidChangeStateEventArgs
		{
			public readonly string playerID;
			public readonly GKPlayerConnectionState state;
		}

		internal partial class _GKMatchDelegate
		{
			/// <summary>
			/// Multicast fields: each += appends a handler, and -= removes the last matching one,
			/// leaving null when none remain.
			/// </summary>
			internal EventHandler<DidFailEventArgs> _DidFailHandlers;
			internal EventHandler<DidReceiveEventArgs> _DidReceiveHandlers;
			internal EventHandler<PlayerDidChangeStateEventArgs> _PlayerDidChangeStateHandlers;
			internal Func<GKMatch, string, bool> _ShouldReinvitePlayerHandler;
		}
	}
}
