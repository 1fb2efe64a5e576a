using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;
namespace TELREVIK.iOS.Native.GameKit
{
	/// <summary>
	/// A standard, configurable view controller for displaying GameKit interface elements to the player.
	/// </summary>
	public partial class GKGameCenterViewController : UINavigationController
	{
		/// <summary>
		/// Turns the abstract DidFinish into an event. The sender is the controller and the args
		/// are always EventArgs.Empty. Nothing is raised while no handler is attached.
		/// </summary>
		internal class _GKGameCenterControllerDelegate : GKGameCenterControllerDelegate
		{
			internal EventHandler<EventArgs> _DidFinishHandlers = null;
			public override void DidFinish (GKGameCenterViewController gameCenterViewController) {
				if(_DidFinishHandlers != null) {
					this._DidFinishHandlers(gameCenterViewController, EventArgs.Empty);
				}
			}
		}
		
		static GKGameCenterViewController()
		{
			// Touching the flag makes sure the GameKit bindings are initialized.
			if(_GameKitInit._initialized)
			{
			}
		}
		
		/// <summary>
		/// This constructor allocates no native object. The achievement and leaderboard subclasses
		/// chain here and then allocate their own native class.
		/// </summary>
		public GKGameCenterViewController(TELREVIK.iOS.Native.Internals._IosBaseClass._NewHelper helper) : base(helper) {
		}
		
		/// <summary>
		/// Whether or not the class exists on the device.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the class exists on the device; otherwise, <c>false</c>.
		/// </returns>
		public static bool ClassExists {
			// Availability is tested by asking whether instances of the class respond to "init",
			// so it is false where the class is absent.
			get { return InstancesRespondToSelector("init"); }
		}
		
		private _GKGameCenterControllerDelegate _gameCenterDelegate  = null;
		public GKGameCenterViewController() : base(_IosBaseClass._newHelper)
		{
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("GKGameCenterViewController");
			if(uuid != null && uuid.Length > 0)
			{
				_Init("GKGameCenterViewController", uuid);
			}
			else
			{
				_uuid = null;
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKGameCenterViewController_set_gameCenterDelegate(string objUuid, string value);
		/// <summary>
		/// The delegate that receives display event notifications for the Game Center view controller.
		/// </summary>
		public virtual GKGameCenterControllerDelegate gameCenterDelegate {
			set {
				// A null delegate is sent as an empty handle.
				UP_GKGameCenterViewController_set_gameCenterDelegate(this.Uuid, value != null ? value.Uuid : "");
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKGameCenterViewController_set_leaderboardCategory(string objUuid, string value);
		/// <summary>
		/// The category for displaying a particular leaderboard.
		/// This property stores the unique identifier associated with the leaderboard.
		/// </summary>
		public virtual string leaderboardCategory {
			set {
				// Unlike the delegate setter, this passes null through as null rather than as an
				// empty string.
				UP_GKGameCenterViewController_set_leaderboardCategory(this.Uuid, value);
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKGameCenterViewController_set_leaderboardTimeScope(string objUuid, int value);
		/// <summary>
		/// The time scope that displays a particular leaderboard.
		/// </summary>
		public virtual GKLeaderboardTimeScope leaderboardTimeScope {
			set {
				// The enum crosses as its integer value, so the member values must match the
				// native constants. Renumbering the enum changes what is sent.
				UP_GKGameCenterViewController_set_leaderboardTimeScope(this.Uuid, (int)value);
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKGameCenterViewController_set_viewState(string objUuid, int value);
		/// <summary>
		/// Determines which GameKit interface element to display when the view controller is presented or pushed onto a navigation stack.
		/// </summary>
		public virtual GKGameCenterViewControllerState viewState {
			set {
				// The enum crosses as its integer value, so the member values must match the
				// native constants.
				UP_GKGameCenterViewController_set_viewState(this.Uuid, (int)value);
			}
		}
		
		public static bool InstancesRespondToSelector(string selectorName) {
			// The query uses the class name rather than an instance, so it works before any
			// controller is constructed.
			return NSObject.UP_NSObject_instancesRespondToSelector("GKGameCenterViewController", selectorName);
		}
	}
}
