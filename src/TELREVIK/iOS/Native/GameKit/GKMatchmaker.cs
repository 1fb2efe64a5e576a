/*
 * Exposes the shared Game Center matchmaker, whose invite handler and match search both report
 * back by the same route. The delegate is stored through _CallbackCache, and native code later
 * calls a static callback with string-keyed arguments. That callback rebuilds GKInvite, GKMatch or
 * NSError wrappers from their ids before invoking the delegate on the main thread.
 */
using System;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using System.Collections.Generic;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKMatchmaker : NSObject
	{
		static GKMatchmaker ()
		{
			if (_GameKitInit._initialized) {
			}
		}
		
		#region GKMatchmaker Properties

		/// <summary>
		/// The handler invoked if the user accepts an invitation sent from another player, or if the user's game receives a matchmaking request from the system.
		/// </summary>
		public virtual Action<GKInvite, object[]> inviteHandler {
			set {
				// Setting null sends an empty string in place of a callback key.
				UP_GKMatchmaker_set_inviteHandler (
					this.Uuid,
					value != null ? _CallbackCache._Add (_set_inviteHandler_value_callback, value, this) : ""
				);
			}
		}
		
		private static object _set_inviteHandler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args) {
			Core.CoreXT.RunOnMainThread (() => {
				var _callback = _callbackGeneric as System.Action<GKInvite, object[]>;
				var acceptedInvite = _ObjectCache._Create (typeof(GKInvite), args["acceptedInvite"] as string) as GKInvite;
				// The player IDs come serialized and are rebuilt with _Serializer, while the
				// invite itself is looked up by id through _ObjectCache.
				var playerIDsToInvite = _Serializer._Deserialize (args["playerIDsToInvite"]) as object[];
				_callback(acceptedInvite, playerIDsToInvite);
			});
			return null;
		}


		#endregion

		#region GKMatchmaker Methods

		/// <summary>
		/// Singleton accessor
		/// </summary>
		public static GKMatchmaker SharedMatchmaker ()
		{
			return _ObjectCache._Create (typeof(GKMatchmaker), UP_GKMatchmaker_sharedMatchmaker ()) as GKMatchmaker;
		}

		/// <summary>
		/// findMatchForRequest:withCompletionHandler
		/// </summary>
		public virtual void FindMatch (GKMatchRequest request, Action<GKMatch, NSError> completionHandler)
		{
			// A null request is sent as an empty string, as is a null completion handler; this
			// matchmaker is stored as the callback's owner.
			UP_GKMatchmaker_findMatchForRequest_withCompletionHandler_ (
				this.Uuid, // me
				request != null ? request.Uuid : "", // request
				completionHandler != null ? _CallbackCache._Add (_findMatchForRequest_withCompletionHandler__completionHandler_callback, completionHandler, this) : "" // completionHandler
			);
		}
		
		private static object _findMatchForRequest_withCompletionHandler__completionHandler_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			Core.CoreXT.RunOnMainThread (() => {
				var _callback = _callbackGeneric as Action<GKMatch, NSError>;
				var match = _ObjectCache._Create (typeof(GKMatch), args ["match"] as string) as GKMatch;
				var error = _ObjectCache._Create (typeof(NSError), args ["error"] as string) as NSError;
				_callback (match, error);
			});
			return null;
		}

		#endregion
	}
}
