/*
 * Bridges the native GameKit match delegate protocol to overridable C# methods. When the base
 * class asks which methods are implemented, each overridden callback is wrapped in a delegate and
 * registered with _CallbackCache. Its key goes to native code together with this object's Uuid,
 * and its selector is reported as an implemented optional. Native calls come back through the
 * static callback callers, which rebuild wrappers from uuid strings in an argument dictionary and
 * then invoke the stored delegate. Notifications are queued onto the main thread, while the
 * reinvite query runs synchronously so its bool can be returned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.Core;

using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit {
	public abstract partial class GKMatchDelegate : _IosBaseDelegate {
		/*
		@protocol GKMatchDelegate

		Optional:
		-(void) match:(GKMatch *)match didFailWithError:(NSError *)error;
		-(void) match:(GKMatch *)match didReceiveData:(NSData *)data fromPlayer:(NSString *)playerID;
		-(void) match:(GKMatch *)match player:(NSString *)playerID didChangeState:(GKPlayerConnectionState)state;
		-(BOOL) match:(GKMatch *)match shouldReinvitePlayer:(NSString *)playerID;
		
		@end
		*/
		
		#region extern
		
		private static _CallbackCache.HelperDelegate _set__match_didFailWithError__handler_cb;
		/// <summary>
		/// Native setter for the failure handler; value is a _CallbackCache key, or an empty string
		/// to clear the handler. The other three externs follow the same contract for their
		/// callbacks.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="UP_GKMatchDelegate_set__match_didFailWithError__handler")] protected static extern void UP_GKMatchDelegate_set__match_didFailWithError__handler(string objUuid, string value);

		private static _CallbackCache.HelperDelegate _set__match_didReceiveData_fromPlayer__handler_cb;
		[DllImport ("__Internal", EntryPoint="UP_GKMatchDelegate_set__match_didReceiveData_fromPlayer__handler")] protected static extern void UP_GKMatchDelegate_set__match_didReceiveData_fromPlayer__handler(string objUuid, string value);

		private static _CallbackCache.HelperDelegate _set__match_player_didChangeState__handler_cb;
		[DllImport ("__Internal", EntryPoint="UP_GKMatchDelegate_set__match_player_didChangeState__handler")] protected static extern void UP_GKMatchDelegate_set__match_player_didChangeState__handler(string objUuid, string value);

		private static _CallbackCache.HelperDelegate _set__match_shouldReinvitePlayer__handler_cb;
		[DllImport ("__Internal", EntryPoint="UP_GKMatchDelegate_set__match_shouldReinvitePlayer__handler")] protected static extern void UP_GKMatchDelegate_set__match_shouldReinvitePlayer__handler(string objUuid, string value);

		/// <summary>
		/// Reading _GameKitInit._initialized makes the runtime run that class's static
		/// initialization before this type is used, so the empty body is enough.
		/// </summary>
		static GKMatchDelegate() {
			if(_GameKitInit._initialized) {
			}
		}

		#endregion

		public GKMatchDelegate() : base(_newHelper, "UP_GKMatchDelegate") {
		}

		#region Callbacks

		/// <summary>
		/// Write-only. Assigning a delegate registers it in _CallbackCache with this instance and
		/// the static caller that unpacks native arguments, then sends the returned key and Uuid to
		/// native code. Assigning null sends an empty string instead. The other handler properties
		/// work the same way.
		/// </summary>
		private Action<GKMatch,NSError> _match_didFailWithError__handler {
			set {
				UP_GKMatchDelegate_set__match_didFailWithError__handler(Uuid, (value==null)? "" : _CallbackCache._Add(_set__match_didFailWithError__handler_value_callback, value, this));
			}
		}
		private Action<GKMatch,NSData,string> _match_didReceiveData_fromPlayer__handler {
			set {
				UP_GKMatchDelegate_set__match_didReceiveData_fromPlayer__handler(Uuid, (value==null)? "" : _CallbackCache._Add(_set__match_didReceiveData_fromPlayer__handler_value_callback, value, this));
			}
		}
		private Action<GKMatch,string,GKPlayerConnectionState> _match_player_didChangeState__handler {
			set {
				UP_GKMatchDelegate_set__match_player_didChangeState__handler(Uuid, (value==null)? "" : _CallbackCache._Add(_set__match_player_didChangeState__handler_value_callback, value, this));
			}
		}
		private Func<GKMatch,string,bool> _match_shouldReinvitePlayer__handler {
			set {
				UP_GKMatchDelegate_set__match_shouldReinvitePlayer__handler(Uuid, (value==null)? "" : _CallbackCache._Add(_set__match_shouldReinvitePlayer__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Comparing a bound method's DeclaringType with GKMatchDelegate detects overrides, because
		/// binding a virtual method picks the most derived override. Example: a subclass overriding
		/// only DidFail registers the failure and receive handlers and reports just
		/// "match:didFailWithError:".
		/// </summary>
		protected override void _InitImplementedMethods() {
			base._InitImplementedMethods();
			Type thisType = typeof(GKMatchDelegate);
			List<string> newImplementedMethodNames = new List<string>();

			if(new Action<GKMatch,NSError>(DidFail).Method.DeclaringType != thisType) {
				// - (void) match:(GKMatch *)match didFailWithError:(NSError *)error;
				_match_didFailWithError__handler_ref = new Action<GKMatch,NSError>(DidFail);
				_match_didFailWithError__handler = _match_didFailWithError__handler_ref;
				newImplementedMethodNames.Add("match:didFailWithError:");
			}

			// - (void) match:(GKMatch *)match didReceiveData:(NSData *)data fromPlayer:(NSString *)playerID;
			_match_didReceiveData_fromPlayer__handler_ref = new Action<GKMatch,NSData,string>(DidReceive);
			// The receive handler is registered with no override check, and its selector is not
			// added to the list.
			_match_didReceiveData_fromPlayer__handler = _match_didReceiveData_fromPlayer__handler_ref;

			if(new Action<GKMatch,string,GKPlayerConnectionState>(PlayerDidChangeState).Method.DeclaringType != thisType) {
				// - (void) match:(GKMatch *)match player:(NSString *)playerID didChangeState:(GKPlayerConnectionState)state;
				_match_player_didChangeState__handler_ref = new Action<GKMatch,string,GKPlayerConnectionState>(PlayerDidChangeState);
				_match_player_didChangeState__handler = _match_player_didChangeState__handler_ref;
				newImplementedMethodNames.Add("match:player:didChangeState:");
			}

			if(new Func<GKMatch,string,bool>(ShouldReinvitePlayer).Method.DeclaringType != thisType) {
				// - (BOOL) match:(GKMatch *)match shouldReinvitePlayer:(NSString *)playerID;
				_match_shouldReinvitePlayer__handler_ref = new Func<GKMatch,string,bool>(ShouldReinvitePlayer);
				_match_shouldReinvitePlayer__handler = _match_shouldReinvitePlayer__handler_ref;
				newImplementedMethodNames.Add("match:shouldReinvitePlayer:");
			}

			// When no override is found, native code is not called with an empty list.
			if(newImplementedMethodNames.Count > 0) {
				UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(newImplementedMethodNames));
			}
		}
		
		#endregion

		#region Methods

		// - (void) match:(GKMatch *)match didFailWithError:(NSError *)error;
		public virtual void DidFail(GKMatch match, NSError error) {
		}
		// - (void) match:(GKMatch *)match player:(NSString *)playerID didChangeState:(GKPlayerConnectionState)state;
		public virtual void PlayerDidChangeState(GKMatch match, string playerID, GKPlayerConnectionState state) {
		}
		// - (BOOL) match:(GKMatch *)match shouldReinvitePlayer:(NSString *)playerID;
		public virtual bool ShouldReinvitePlayer(GKMatch match, string playerID) {
			// False is the default answer; without an override this handler is never registered
			// with native code.
			return false;
		}

		#endregion

		#region Callback callers

		/// <summary>
		/// Receives the cached delegate and the native argument dictionary. The handler is queued
		/// onto the main thread and null is returned at once, so the return value never depends on
		/// the handler.
		/// </summary>
		private static object _set__match_didFailWithError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string,object> args) {
			CoreXT.RunOnMainThread(() => {
				Action<GKMatch,NSError> _callback = _callbackGeneric as Action<GKMatch,NSError>;
				// Objects arrive as uuid strings and are mapped to wrappers of the given type
				// through _ObjectCache._Create.
				var match = _ObjectCache._Create(typeof(GKMatch), args["match"] as string) as GKMatch;
				var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
				_callback(match, error);
			});
			return null;
		}

		private static object _set__match_didReceiveData_fromPlayer__handler_value_callback(Delegate _callbackGeneric, Dictionary<string,object> args) {
			CoreXT.RunOnMainThread(() => {
				Action<GKMatch,NSData,string> _callback = _callbackGeneric as Action<GKMatch,NSData,string>;
				var match = _ObjectCache._Create(typeof(GKMatch), args["match"] as string) as GKMatch;
				var data = _ObjectCache._Create(typeof(NSData), args["data"] as string) as NSData;
				var playerID = args["playerID"] as string;
				_callback(match, data, playerID);
			});
			return null;
		}

		private static object _set__match_player_didChangeState__handler_value_callback(Delegate _callbackGeneric, Dictionary<string,object> args) {
			CoreXT.RunOnMainThread(() => {
				Action<GKMatch,string,GKPlayerConnectionState> _callback = _callbackGeneric as Action<GKMatch,string,GKPlayerConnectionState>;
				var match = _ObjectCache._Create(typeof(GKMatch), args["match"] as string) as GKMatch;
				var playerID = args["playerID"] as string;
				// Enum.ToObject accepts the boxed state of any integral type; a null or
				// non-integral value throws.
				var state = (GKPlayerConnectionState)Enum.ToObject(typeof(GKPlayerConnectionState), args["state"]);
				_callback(match, playerID, state);
			});
			return null;
		}

		/// <summary>
		/// Unlike the other callers, this one runs on the calling thread, because native code needs
		/// the bool back; the result is serialized before it is returned.
		/// </summary>
		private static object _set__match_shouldReinvitePlayer__handler_value_callback(Delegate _callbackGeneric, Dictionary<string,object> args) {
			Func<GKMatch,string,bool> _callback = _callbackGeneric as Func<GKMatch,string,bool>;
			var match = _ObjectCache._Create(typeof(GKMatch), args["match"] as string) as GKMatch;
			var playerID = args["playerID"] as string;
			return _Serializer._Serialize(_callback(match, playerID));
		}

		#endregion
	}
}
