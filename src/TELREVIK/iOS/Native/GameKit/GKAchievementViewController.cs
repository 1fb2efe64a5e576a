using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;
namespace TELREVIK.iOS.Native.GameKit
{
	/// <summary>
	/// A standard, configured view controller for achievements.
	/// </summary>
	public partial class GKAchievementViewController : GKGameCenterViewController
	{
		/// <summary>
		/// Turns the abstract DidFinish into an event. The sender is the view controller and the
		/// args are always EventArgs.Empty. Nothing is raised while no handler is attached.
		/// </summary>
		internal class _GKAchievementViewControllerDelegate : GKAchievementViewControllerDelegate
		{
			internal EventHandler<EventArgs> _DidFinishHandlers = null;
			public override void DidFinish (GKAchievementViewController viewController) {
				if(_DidFinishHandlers != null) {
					this._DidFinishHandlers(viewController, EventArgs.Empty);
				}
			}
		}
		
		static GKAchievementViewController()
		{
			// Touching the flag makes sure the GameKit bindings are initialized.
			if(_GameKitInit._initialized)
			{
			}
		}
		
		private _GKAchievementViewControllerDelegate _achievementDelegate  = null;
		public GKAchievementViewController() : base(_IosBaseClass._newHelper)
		{
			// This allocates the achievement controller class itself. The base constructor that
			// takes the helper does not allocate its own native object.
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("GKAchievementViewController");
			if(uuid != null && uuid.Length > 0)
			{
				_Init("GKAchievementViewController", uuid);
			}
			else
			{
				_uuid = null;
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKAchievementViewController_set_achievementDelegate(string objUuid, string value);
		/// <summary>
		/// The delegate that receives display event notifications for the achievement view controller.
		/// </summary>
		public virtual GKAchievementViewControllerDelegate achievementDelegate {
			set {
				// A null delegate is sent as an empty handle.
				UP_GKAchievementViewController_set_achievementDelegate(this.Uuid, value != null ? value.Uuid : "");
			}
		}
	}
}
