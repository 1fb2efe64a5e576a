using System;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKAchievementViewController
	{
		/// <summary>
		/// Raised when the player dismisses the controller. The first handler added makes the
		/// forwarding delegate and sets it; it is then kept, as the delegate property is write-only.
		/// </summary>
		public new event EventHandler<EventArgs> DidFinish {
			add {
				if(_achievementDelegate == null) {
					_achievementDelegate = new _GKAchievementViewControllerDelegate();
					achievementDelegate = _achievementDelegate;
				}
				_achievementDelegate._DidFinishHandlers += value;
			}
			remove {
				if(_achievementDelegate != null) {
					_achievementDelegate._DidFinishHandlers -= value;
				}
			}
		}
	}
}
