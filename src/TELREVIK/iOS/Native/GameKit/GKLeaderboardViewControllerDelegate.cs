using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;
using System.Collections.Generic;
namespace TELREVIK.iOS.Native.GameKit
{
	/// <summary>
	/// A set of optional methods called as a result of user interaction with the standard leaderboard view controller.
	/// </summary>
	public abstract class GKLeaderboardViewControllerDelegate : _IosBaseDelegate
	{
		static GKLeaderboardViewControllerDelegate()
		{
			// Touching the flag makes sure the GameKit bindings are initialized.
			if(_GameKitInit._initialized)
			{
			}
		}
		
		/// <summary>
		/// The second argument names the native delegate type for the base class to bind.
		/// </summary>
		public GKLeaderboardViewControllerDelegate() : base(_IosBaseClass._newHelper, "UP_GKLeaderboardViewControllerDelegate")
		{
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKLeaderboardViewControllerDelegate_set__leaderboardViewControllerDidFinish__handler(string objUuid, string value);
		private System.Action<GKLeaderboardViewController> _leaderboardViewControllerDidFinish__handler {
			set {
				UP_GKLeaderboardViewControllerDelegate_set__leaderboardViewControllerDidFinish__handler(this.Uuid, value != null ? _CallbackCache._Add(_set__leaderboardViewControllerDidFinish__handler_value_callback, value, this) : "");
			}
		}
		
		private static object _set__leaderboardViewControllerDidFinish__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			// The native callback is queued to the main thread, so DidFinish runs after this
			// method has returned null.
			CoreXT.RunOnMainThread(delegate() {
				System.Action<GKLeaderboardViewController> _callback = _callbackGeneric as System.Action<GKLeaderboardViewController>;
				// The view controller arrives as a handle string and is wrapped through the object
				// cache.
				GKLeaderboardViewController viewController = _ObjectCache._Create(typeof(GKLeaderboardViewController), args["viewController"] as string) as GKLeaderboardViewController;
				_callback(viewController);
			});
			return null;
		}
		/// <summary>
		/// The handler property has only a setter, so this field is the only managed-side reference
		/// to the bound delegate.
		/// </summary>
		private System.Action<GKLeaderboardViewController> _leaderboardViewControllerDidFinish__handler_ref = null;
		
		/// <summary>
		/// The base runs first, then DidFinish is registered with the native side. Because
		/// DidFinish is abstract, every concrete subclass is wired.
		/// </summary>
		protected override void _InitImplementedMethods() {
			base._InitImplementedMethods();
			// Binding to this.DidFinish routes the native callback to the subclass override.
			this._leaderboardViewControllerDidFinish__handler_ref = new System.Action<GKLeaderboardViewController>(this.DidFinish);
			this._leaderboardViewControllerDidFinish__handler = this._leaderboardViewControllerDidFinish__handler_ref;
		}
		/// <summary>
		/// Delegate method that notifies you when the player is finished using the standard leaderboard view controller.
		/// </summary>
		/// <param name='viewController'>
		/// The leaderboard view controller that was displayed to the user.
		/// </param>
		public abstract void DidFinish(GKLeaderboardViewController viewController);
	}
}
