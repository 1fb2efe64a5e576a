using System;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKGameCenterViewController
	{
		/// <summary>
		/// Raised when the player dismisses the controller. The first handler added makes the
		/// forwarding delegate and sets it; it is then kept, as the delegate property is write-only.
		/// </summary>
		public event EventHandler<EventArgs> DidFinish {
			add {
				if(_gameCenterDelegate == null) {
					_gameCenterDelegate = new _GKGameCenterControllerDelegate();
					gameCenterDelegate = _gameCenterDelegate;
				}
				_gameCenterDelegate._DidFinishHandlers += value;
			}
			remove {
				if(_gameCenterDelegate != null) {
					_gameCenterDelegate._DidFinishHandlers -= value;
				}
			}
		}
	}
}
