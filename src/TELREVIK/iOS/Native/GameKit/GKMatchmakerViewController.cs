/*
 * Wraps the native matchmaker view controller. Each constructor asks native code to allocate an
 * instance from an invite or a match request and binds this object to the returned uuid. The
 * delegate is set write-only by its uuid. The nested internal delegate subclass turns each
 * protocol callback into a call on a C# EventHandler field, passing the view controller as sender
 * and an EventArgs subclass that carries the arguments.
 */
using System;
using System.Runtime.InteropServices;

using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.GameKit {
	public partial class GKMatchmakerViewController : UINavigationController {

		#region Init

		[DllImport ("__Internal", EntryPoint="UP_GKMatchmakerViewController_set_matchmakerDelegate")]
		protected static extern void UP_GKMatchmakerViewController_set_matchmakerDelegate(string objUuid, string value);
		[DllImport ("__Internal", EntryPoint="UP_GKMatchmakerViewController_alloc_initWithInvite_")]
		protected static extern string UP_GKMatchmakerViewController_alloc_initWithInvite_(string className, string invite);
		[DllImport ("__Internal", EntryPoint="UP_GKMatchmakerViewController_alloc_initWithMatchRequest_")]
		protected static extern string UP_GKMatchmakerViewController_alloc_initWithMatchRequest_(string className, string request);

		static GKMatchmakerViewController() {
			if(_GameKitInit._initialized) {
			}
		}

		/// <summary>
		/// A null invite is sent as an empty string. A null or empty uuid from native code means
		/// there is no native object, so the wrapper keeps no uuid and skips _Init.
		/// </summary>
		public GKMatchmakerViewController(GKInvite invite) : base(_newHelper) {
			string uuid = UP_GKMatchmakerViewController_alloc_initWithInvite_("GKMatchmakerViewController", (invite == null)? "" : invite.Uuid);
			if(uuid != null && uuid.Length > 0) {
				_Init("GKMatchmakerViewController", uuid);
			}
			else {
				_uuid = null;
			}
		}
		/// <summary>
		/// Follows the same flow as the invite constructor, starting from a match request.
		/// </summary>
		public GKMatchmakerViewController(GKMatchRequest request) : base(_newHelper) {
			string uuid = UP_GKMatchmakerViewController_alloc_initWithMatchRequest_("GKMatchmakerViewController", (request == null)? "" : request.Uuid);
			if(uuid != null && uuid.Length > 0) {
				_Init("GKMatchmakerViewController", uuid);
			}
			else {
				_uuid = null;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Write-only; native code receives the delegate's Uuid, or an empty string when clearing
		/// it.
		/// </summary>
		public virtual GKMatchmakerViewControllerDelegate matchmakerDelegate { set {UP_GKMatchmakerViewController_set_matchmakerDelegate(Uuid, (value == null)? "" : value.Uuid);} }

		#endregion

		#region Methods
		#endregion

		#region Events

		public class DidFailEventArgs : EventArgs {
			public readonly NSError error;
			public DidFailEventArgs(NSError error) {this.error = error;}
		}
		public partial class DidFindMatchEventArgs : EventArgs {
			public DidFindMatchEventArgs(GKMatch match) {this.match = match;}
		}
		public class DidFindPlayersEventArgs : EventArgs {
			/// <summary>
			/// Player IDs stay in the untyped object array given to DidFindPlayers.
			/// </summary>
			public readonly object[] playerIDs;
			public DidFindPlayersEventArgs(object[] playerIDs) {this.playerIDs = playerIDs;}
		}
		public class DidReceiveAcceptFromHostedPlayerEventArgs : EventArgs {
			public readonly string playerID;
			public DidReceiveAcceptFromHostedPlayerEventArgs(string playerID) {this.playerID = playerID;}
		}

		/// <summary>
		/// Each override calls its handler field only when at least one subscriber is attached, so
		/// a callback with no subscribers does nothing.
		/// </summary>
		internal class _GKMatchmakerViewControllerDelegate : GKMatchmakerViewControllerDelegate {
			/// <summary>
			/// These are multicast delegates: combining with += adds subscribers, and every
			/// subscriber is invoked in order.
			/// </summary>
			internal EventHandler<DidFailEventArgs> _DidFailHandlers;
			internal EventHandler<DidFindMatchEventArgs> _DidFindMatchHandlers;
			internal EventHandler<DidFindPlayersEventArgs> _DidFindPlayersHandlers;
			internal EventHandler<DidReceiveAcceptFromHostedPlayerEventArgs> _DidReceiveAcceptFromHostedPlayerHandlers;
			internal EventHandler<EventArgs> _WasCancelledHandlers;

			public override void DidFail(GKMatchmakerViewController viewController, NSError error) {
				if(_DidFailHandlers != null) {_DidFailHandlers(viewController, new DidFailEventArgs(error));}
			}
			public override void DidFindMatch(GKMatchmakerViewController viewController, GKMatch match) {
				if(_DidFindMatchHandlers != null) {_DidFindMatchHandlers(viewController, new DidFindMatchEventArgs(match));}
			}
			public override void DidFindPlayers(GKMatchmakerViewController viewController, object[] playerIDs) {
				if(_DidFindPlayersHandlers != null) {_DidFindPlayersHandlers(viewController, new DidFindPlayersEventArgs(playerIDs));}
			}
			public override void DidReceiveAcceptFromHostedPlayer(GKMatchmakerViewController viewController, string playerID) {
				if(_DidReceiveAcceptFromHostedPlayerHandlers != null) {_DidReceiveAcceptFromHostedPlayerHandlers(viewController, new DidReceiveAcceptFromHostedPlayerEventArgs(playerID));}
			}
			public override void WasCancelled(GKMatchmakerViewController viewController) {
				// Cancellation carries no data, so the shared EventArgs.Empty is passed.
				if(_WasCancelledHandlers != null) {_WasCancelledHandlers(viewController, EventArgs.Empty);}
			}
		}

		private _GKMatchmakerViewControllerDelegate _matchmakerDelegate;
		/*
		@interface GKMatchmakerViewController : UINavigationController

		// Use this to present the match making GUI
		@property (nonatomic, weak) id <GKMatchmakerViewControllerDelegate> matchmakerDelegate;
		// start looking for players
		- (instancetype)initWithMatchRequest:(GKMatchRequest *)request;
		// example: invited by a friend or by a push notification
		- (instancetype)initWithInvite:(GKInvite *)invite;
		@end
		*/
		#endregion
	}
}
