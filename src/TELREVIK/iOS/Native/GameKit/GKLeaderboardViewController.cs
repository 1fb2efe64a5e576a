using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;
namespace TELREVIK.iOS.Native.GameKit
{
	/// <summary>
	/// A standard, configured view controller for leaderboards.
	/// </summary>
	public partial class GKLeaderboardViewController : GKGameCenterViewController
	{
		/// <summary>
		/// Turns the abstract DidFinish into an event. The sender is the controller and the args
		/// are always EventArgs.Empty. Nothing is raised while no handler is attached.
		/// </summary>
		internal class _GKLeaderboardViewControllerDelegate : GKLeaderboardViewControllerDelegate
		{
			internal EventHandler<EventArgs> _DidFinishHandlers = null;
			public override void DidFinish (GKLeaderboardViewController viewController) {
				if(_DidFinishHandlers != null) {
					this._DidFinishHandlers(viewController, EventArgs.Empty);
				}
			}
		}
		
		static GKLeaderboardViewController()
		{
			// Touching the flag makes sure the GameKit bindings are initialized.
			if(_GameKitInit._initialized)
			{
			}
		}
		
		private _GKLeaderboardViewControllerDelegate _leaderboardDelegate  = null;
		public GKLeaderboardViewController() : base(_IosBaseClass._newHelper)
		{
			// This allocates the leaderboard controller class itself. The base constructor that
			// takes the helper does not allocate its own native object.
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("GKLeaderboardViewController");
			if(uuid != null && uuid.Length > 0)
			{
				_Init("GKLeaderboardViewController", uuid);
			}
			else
			{
				_uuid = null;
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKLeaderboardViewController_set_category(string objUuid, string value);
		/// <summary>
		/// Context for restricting the leaderboard scores to a particular category.
		/// </summary>
		public virtual string category {
			set {
				// The value is passed through unchanged, including null.
				UP_GKLeaderboardViewController_set_category(this.Uuid, value);
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKLeaderboardViewController_set_leaderboardDelegate(string objUuid, string value);
		/// <summary>
		/// The delegate that receives display event notifications for the scoreboard view controller.
		/// </summary>
		public virtual GKLeaderboardViewControllerDelegate leaderboardDelegate {
			set {
				// A null delegate is sent as an empty handle.
				UP_GKLeaderboardViewController_set_leaderboardDelegate(this.Uuid, value != null ? value.Uuid : "");
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKLeaderboardViewController_set_timeScope(string objUuid, int value);
		/// <summary>
		/// Context for limiting the time scope of the leaderboard being loaded.
		/// This property is used to indicate whether the match should be based on scores that are loaded from all time, the current week, or the current day.
		/// </summary>
		public virtual GKLeaderboardTimeScope timeScope {
			set {
				// The enum crosses as its integer value, so the member values must match the
				// native constants.
				UP_GKLeaderboardViewController_set_timeScope(this.Uuid, (int)value);
			}
		}
	}
}
