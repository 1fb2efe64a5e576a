using System;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKLeaderboardViewController
	{
		/// <summary>
		/// Raised when the player dismisses the controller. The first handler added makes the
		/// forwarding delegate and sets it; it is then kept, as the delegate property is write-only.
		/// </summary>
		public new event EventHandler<EventArgs> DidFinish {
			add {
				if(_leaderboardDelegate == null) {
					_leaderboardDelegate = new _GKLeaderboardViewControllerDelegate();
					leaderboardDelegate = _leaderboardDelegate;
				}
				_leaderboardDelegate._DidFinishHandlers += value;
			}
			remove {
				if(_leaderboardDelegate != null) {
					_leaderboardDelegate._DidFinishHandlers -= value;
				}
			}
		}
	}
}
