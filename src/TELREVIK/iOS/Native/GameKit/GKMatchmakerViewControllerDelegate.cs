/*
 * Bridges the native matchmaker view controller's delegate callbacks to managed code. A subclass
 * must implement DidFail and WasCancelled and may override the other three methods. When the base
 * class runs _InitImplementedMethods, each required handler is registered with native code through
 * the callback cache. Each optional handler is registered only if the subclass overrides it, and
 * the names of those selectors are then sent to native code. When native code fires a callback, a
 * static trampoline rebuilds managed wrappers from the identifier strings it receives and invokes
 * the handler on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit {

	/// <summary>
	/// Abstract, so it must be subclassed before native code can call into it.
	/// </summary>
	public abstract class GKMatchmakerViewControllerDelegate : _IosBaseDelegate
	{
		#region Binding Stuff
		[DllImport("__Internal")]
		protected static extern void UP_GKMatchmakerViewControllerDelegate_set__matchmakerViewController_didFailWithError__handler(string objUuid, string value);
		
		[DllImport("__Internal")]
		protected static extern void UP_GKMatchmakerViewControllerDelegate_set__matchmakerViewController_didFindMatch__handler(string objUuid, string value);
		
		[DllImport("__Internal")]
		protected static extern void UP_GKMatchmakerViewControllerDelegate_set__matchmakerViewController_didFindPlayers__handler(string objUuid, string value);
		
		[DllImport("__Internal")]
		protected static extern void UP_GKMatchmakerViewControllerDelegate_set__matchmakerViewController_didReceiveAcceptFromHostedPlayer__handler(string objUuid, string value);
		
		[DllImport("__Internal")]
		protected static extern void UP_GKMatchmakerViewControllerDelegate_set__matchmakerViewControllerWasCancelled__handler(string objUuid, string value);
		#endregion


		static GKMatchmakerViewControllerDelegate()
		{
			if (!_GameKitInit._initialized) return;
		}
		
		/// <summary>
		/// Passes the native protocol class name to the base, which creates and registers the
		/// native counterpart.
		/// </summary>
		public GKMatchmakerViewControllerDelegate() : base( _newHelper, "UP_GKMatchmakerViewControllerDelegate" )
		{
			return;
		}
		
		#region selector handlers ref
		/// <summary>
		/// Holds the handler on this object as well as passing it to the write-only setter below.
		/// </summary>
		private Action<GKMatchmakerViewController, NSError> _matchmakerViewController_didFailWithError__handler_ref;

		/// <summary>
		/// A non-null value is stored in the callback cache together with its static trampoline,
		/// and the key that comes back is given to native code; null sends an empty string instead.
		/// </summary>
		private Action<GKMatchmakerViewController, NSError> _matchmakerViewController_didFailWithError__handler {
			set {
				UP_GKMatchmakerViewControllerDelegate_set__matchmakerViewController_didFailWithError__handler(Uuid, value != null ? _CallbackCache._Add(_set__matchmakerViewController_didFailWithError__handler_value_callback, value, this) : "");
			}
		}
		
		private Action<GKMatchmakerViewController, GKMatch> _matchmakerViewController_didFindMatch__handler_ref;

		private Action<GKMatchmakerViewController, GKMatch> _matchmakerViewController_didFindMatch__handler {
			set {
				UP_GKMatchmakerViewControllerDelegate_set__matchmakerViewController_didFindMatch__handler(Uuid, value != null ? _CallbackCache._Add(_set__matchmakerViewController_didFindMatch__handler_value_callback, value, this) : "");
			}
		}
		
		private Action<GKMatchmakerViewController, object[]> _matchmakerViewController_didFindPlayers__handler_ref;

		private Action<GKMatchmakerViewController, object[]> _matchmakerViewController_didFindPlayers__handler {
			set {
				UP_GKMatchmakerViewControllerDelegate_set__matchmakerViewController_didFindPlayers__handler(Uuid, value != null ? _CallbackCache._Add(_set__matchmakerViewController_didFindPlayers__handler_value_callback, value, this) : "");
			}
		}
		
		private Action<GKMatchmakerViewController, string> _matchmakerViewController_didReceiveAcceptFromHostedPlayer__handler_ref;

		private Action<GKMatchmakerViewController, string> _matchmakerViewController_didReceiveAcceptFromHostedPlayer__handler {
			set {
				UP_GKMatchmakerViewControllerDelegate_set__matchmakerViewController_didReceiveAcceptFromHostedPlayer__handler(Uuid, value != null ? _CallbackCache._Add(_set__matchmakerViewController_didReceiveAcceptFromHostedPlayer__handler_value_callback, value, this) : "");
			}
		}
		
		private Action<GKMatchmakerViewController> _matchmakerViewControllerWasCancelled__handler_ref;

		private Action<GKMatchmakerViewController> _matchmakerViewControllerWasCancelled__handler {
			set {
				UP_GKMatchmakerViewControllerDelegate_set__matchmakerViewControllerWasCancelled__handler(Uuid, value != null ? _CallbackCache._Add(_set__matchmakerViewControllerWasCancelled__handler_value_callback, value, this) : "");
			}
		}
		#endregion
		
		#region selectors

		/// <summary>
		/// Required handlers are always wired, while optional ones are wired only when overridden,
		/// so native code sees only the methods a subclass actually provides.
		/// </summary>
		protected override void _InitImplementedMethods()
		{
			base._InitImplementedMethods();
            Type thisType = typeof(GKMatchmakerViewControllerDelegate);
            List<string> optionals = new List<string>();
		
			_matchmakerViewController_didFailWithError__handler_ref = DidFail;
			_matchmakerViewController_didFailWithError__handler = _matchmakerViewController_didFailWithError__handler_ref;
			
			// The delegate binds through virtual dispatch, so its DeclaringType is the overriding
			// subclass when one exists. For example, a subclass that overrides only DidFindPlayers
			// yields this type here, and the didFindMatch selector stays unregistered and
			// unadvertised.
			if (new Action<GKMatchmakerViewController, GKMatch>(DidFindMatch).Method.DeclaringType != thisType)
			{
				_matchmakerViewController_didFindMatch__handler_ref = DidFindMatch;
				_matchmakerViewController_didFindMatch__handler = _matchmakerViewController_didFindMatch__handler_ref;
				// These strings are Objective-C selector names; they must match the native
				// protocol's selectors exactly.
				optionals.Add("matchmakerViewController:didFindMatch:");
			}
			
			if (new Action<GKMatchmakerViewController, object[]>(DidFindPlayers).Method.DeclaringType != thisType)
			{
				_matchmakerViewController_didFindPlayers__handler_ref = DidFindPlayers;
				_matchmakerViewController_didFindPlayers__handler = _matchmakerViewController_didFindPlayers__handler_ref;
				optionals.Add("matchmakerViewController:didFindPlayers:");
			}
			
			if (new Action<GKMatchmakerViewController, string>(DidReceiveAcceptFromHostedPlayer).Method.DeclaringType != thisType)
			{
				_matchmakerViewController_didReceiveAcceptFromHostedPlayer__handler_ref = DidReceiveAcceptFromHostedPlayer;
				_matchmakerViewController_didReceiveAcceptFromHostedPlayer__handler = _matchmakerViewController_didReceiveAcceptFromHostedPlayer__handler_ref;
				optionals.Add("matchmakerViewController:didReceiveAcceptFromHostedPlayer:");
			}
			
			_matchmakerViewControllerWasCancelled__handler_ref = WasCancelled;
			_matchmakerViewControllerWasCancelled__handler = _matchmakerViewControllerWasCancelled__handler_ref;
			
			// The optionals list is sent only when at least one optional method was overridden.
			if (optionals.Count > 0)
			{
				UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(optionals));
			}
		}
		
		/// <summary>
		/// Called through the failure handler that is always registered; the error arrives as an
		/// NSError wrapper.
		/// </summary>
		public abstract void DidFail(GKMatchmakerViewController viewController, NSError error);
		/// <summary>
		/// The empty body is a marker: overriding it is what causes the selector to be registered.
		/// </summary>
		public virtual void DidFindMatch(GKMatchmakerViewController viewController, GKMatch match)
		{
			
		}
		public virtual void DidFindPlayers(GKMatchmakerViewController viewController, object[] playerIDs)
		{
			
		}
		public virtual void DidReceiveAcceptFromHostedPlayer(GKMatchmakerViewController viewController, string playerID)
		{
			
		}
		/// <summary>
		/// Called through the cancellation handler that is always registered.
		/// </summary>
		public abstract void WasCancelled(GKMatchmakerViewController viewController);
		#endregion
		
		#region private calls

		/// <summary>
		/// Trampoline invoked by the callback cache with the stored handler and an argument
		/// dictionary keyed by parameter name. The values are identifier strings that
		/// _ObjectCache._Create turns into wrapper objects. The call is posted to the main thread,
		/// and null is returned at once, so the native caller gets no result and does not wait for
		/// the handler.
		/// </summary>
		private static object _set__matchmakerViewController_didFailWithError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				Action<GKMatchmakerViewController, NSError> callback = _callbackGeneric as Action<GKMatchmakerViewController, NSError>;
				callback(_ObjectCache._Create(typeof(GKMatchmakerViewController), args["viewController"] as string) as GKMatchmakerViewController, _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError);
			});
			return null;
		}

		
		private static object _set__matchmakerViewController_didFindMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				Action<GKMatchmakerViewController, GKMatch> callback = _callbackGeneric as Action<GKMatchmakerViewController, GKMatch>;
				callback(_ObjectCache._Create(typeof(GKMatchmakerViewController), args["viewController"] as string) as GKMatchmakerViewController, _ObjectCache._Create(typeof(GKMatch), args["match"] as string) as GKMatch);
			});
			return null;
		}

		
		private static object _set__matchmakerViewController_didFindPlayers__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				Action<GKMatchmakerViewController, object[]> callback = _callbackGeneric as Action<GKMatchmakerViewController, object[]>;
				// Unlike the object arguments, the player list arrives serialized and is
				// deserialized into an object array.
				callback(_ObjectCache._Create(typeof(GKMatchmakerViewController), args["viewController"] as string) as GKMatchmakerViewController, _Serializer._Deserialize(args["playerIDs"]) as object[]);
			});
			return null;
		}

		
		private static object _set__matchmakerViewController_didReceiveAcceptFromHostedPlayer__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				Action<GKMatchmakerViewController, string> callback = _callbackGeneric as Action<GKMatchmakerViewController, string>;
				// The player ID is passed straight through as a string, with no object lookup.
				callback(_ObjectCache._Create(typeof(GKMatchmakerViewController), args["viewController"] as string) as GKMatchmakerViewController, args["playerID"] as string);
			});
			return null;
		}

		
		private static object _set__matchmakerViewControllerWasCancelled__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				Action<GKMatchmakerViewController> callback = _callbackGeneric as Action<GKMatchmakerViewController>;
				callback(_ObjectCache._Create(typeof(GKMatchmakerViewController), args["viewController"] as string) as GKMatchmakerViewController);
			});
			return null;
		}
		#endregion
	}
}
