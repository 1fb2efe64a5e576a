/*
 * Turns the matchmaker view controller's delegate callbacks into C# events, and adds the argument
 * type that carries a found match. Each add goes through _EventDelegate, which installs one shared
 * _GKMatchmakerViewControllerDelegate on first use. Each remove touches only that existing object,
 * so removing before any add changes nothing.
 */
using System;

namespace TELREVIK.iOS.Native.GameKit {
	public partial class GKMatchmakerViewController {

		public partial class DidFindMatchEventArgs {
			/// <summary>
			/// Readonly, so only the code that builds the arguments sets it; handlers cannot swap
			/// the match.
			/// </summary>
			public readonly GKMatch match;
		}

		/// <summary>
		/// The first handler added makes the event-forwarding delegate and sets it as
		/// matchmakerDelegate; it is kept, as matchmakerDelegate is write-only.
		/// </summary>
		private _GKMatchmakerViewControllerDelegate _EventDelegate() {
			if(_matchmakerDelegate == null) {
				_matchmakerDelegate = new _GKMatchmakerViewControllerDelegate();
				matchmakerDelegate = _matchmakerDelegate;
			}
			return _matchmakerDelegate;
		}

		public event EventHandler<DidFailEventArgs> DidFail {
			add {_EventDelegate()._DidFailHandlers += value;}
			remove {if(_matchmakerDelegate != null) {_matchmakerDelegate._DidFailHandlers -= value;}}
		}
		public event EventHandler<DidFindMatchEventArgs> DidFindMatch {
			// Adding the same handler twice makes it run twice per callback; one remove takes out
			// one copy.
			add {_EventDelegate()._DidFindMatchHandlers += value;}
			remove {if(_matchmakerDelegate != null) {_matchmakerDelegate._DidFindMatchHandlers -= value;}}
		}
		public event EventHandler<DidFindPlayersEventArgs> DidFindPlayers {
			add {_EventDelegate()._DidFindPlayersHandlers += value;}
			remove {if(_matchmakerDelegate != null) {_matchmakerDelegate._DidFindPlayersHandlers -= value;}}
		}
		public event EventHandler<DidReceiveAcceptFromHostedPlayerEventArgs> DidReceiveAcceptFromHostedPlayer {
			add {_EventDelegate()._DidReceiveAcceptFromHostedPlayerHandlers += value;}
			remove {if(_matchmakerDelegate != null) {_matchmakerDelegate._DidReceiveAcceptFromHostedPlayerHandlers -= value;}}
		}
		/// <summary>
		/// Plain EventArgs: handlers get nothing beyond the sender.
		/// </summary>
		public event EventHandler<EventArgs> WasCancelled {
			add {_EventDelegate()._WasCancelledHandlers += value;}
			remove {if(_matchmakerDelegate != null) {_matchmakerDelegate._WasCancelledHandlers -= value;}}
		}
	}
}
