/*
 * Wraps the Game Center local player by forwarding each property read and method call to a native
 * function keyed by the object's Uuid string. Delegates go to _CallbackCache._Add, whose returned
 * string identifies them to native code, and an empty string is sent for a null delegate. When
 * native code answers, a private static callback gets the stored delegate plus a string-keyed
 * argument dictionary. It rebuilds managed objects from that dictionary and invokes the delegate
 * on the main thread.
 */
using System;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Internals;
using System.Collections.Generic;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKLocalPlayer : GKPlayer
	{
		/// <summary>
		/// Reading _GameKitInit._initialized makes that class's static initialization run before
		/// this type is first used; the value itself is not acted on.
		/// </summary>
		static GKLocalPlayer ()
		{
			if (_GameKitInit._initialized) {
			}
		}
		
		#region GKLocalPlayer Properties

		/// <summary>
		/// The value of this property is YES if Game Center is authenticated.
		/// </summary>
		public virtual bool authenticated {
			get {
				return UP_GKLocalPlayer_get_authenticated (this.Uuid);
			}
		}
		

		/// <summary>
		/// The handler invoked when local player authentication completes.
		/// </summary>
		public virtual Action<UIViewController, NSError> authenticateHandler {
			set {
				// Write-only; the handler is registered with this player as owner, and null
				// becomes an empty string.
				UP_GKLocalPlayer_set_authenticateHandler (
					this.Uuid,
					value != null ? _CallbackCache._Add (_set_authenticateHandler_value_callback, value, this) : ""
				);
			}
		}
		
		private static object _set_authenticateHandler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args) {
			// Conversion and the user delegate go through RunOnMainThread, while this method
			// itself always returns null.
			Core.CoreXT.RunOnMainThread (() => {
				var _callback = _callbackGeneric as System.Action<UIViewController, NSError>;
				// Arguments arrive as string ids that _ObjectCache._Create wraps in the given
				// type; the as-casts yield null for a non-string entry or an object of another
				// type.
				var viewController = _ObjectCache._Create (typeof(UIViewController), args["viewController"] as string) as UIViewController;
				var error = _ObjectCache._Create (typeof(NSError), args["error"] as string) as NSError;
				_callback(viewController, error);
			});
			return null;
		}


		#endregion

		#region GKLocalPlayer Methods

		/// <summary>
		/// InstancesRespondToSelector
		/// </summary>
		public static bool InstancesRespondToSelector (string selectorName)
		{
			return NSObject.UP_NSObject_instancesRespondToSelector ("GKLocalPlayer", selectorName);
		}

		/// <summary>
		/// Singleton accessor
		/// </summary>
		public static GKLocalPlayer LocalPlayer ()
		{
			// Wraps the id from the native singleton accessor as a GKLocalPlayer through
			// _ObjectCache.
			return _ObjectCache._Create (typeof(GKLocalPlayer), UP_GKLocalPlayer_localPlayer ()) as GKLocalPlayer;
		}

		/// <summary>
		/// Authenticate
		/// </summary>
		public virtual void Authenticate (Action<NSError> completionHandler)
		{
			UP_GKLocalPlayer_authenticateWithCompletionHandler_ (
				this.Uuid, // me
				completionHandler != null ? _CallbackCache._Add (_authenticateWithCompletionHandler__completionHandler_callback, completionHandler, this) : "" // completionHandler
			);
		}
		
		private static object _authenticateWithCompletionHandler__completionHandler_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			Core.CoreXT.RunOnMainThread (() => {
				var _callback = _callbackGeneric as Action<NSError>;
				var error = _ObjectCache._Create (typeof(NSError), args ["error"] as string) as NSError;
				_callback (error);
			});
			return null;
		}

		/// <summary>
		/// Loads the friends associated with the local player.
		/// </summary>
		public virtual void LoadFriends (Action<object[], NSError> completionHandler)
		{
			UP_GKLocalPlayer_loadFriendsWithCompletionHandler_ (
				this.Uuid, // me
				completionHandler != null ? _CallbackCache._Add (_loadFriendsWithCompletionHandler__completionHandler_callback, completionHandler, this) : "" // completionHandler
			);
		}
		
		private static object _loadFriendsWithCompletionHandler__completionHandler_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			Core.CoreXT.RunOnMainThread (() => {
				var _callback = _callbackGeneric as Action<object[], NSError>;
				// Friend IDs arrive serialized; a deserialized value that is not an object array
				// yields null.
				var friendIDs = _Serializer._Deserialize (args ["friendIDs"]) as object[];
				var error = _ObjectCache._Create (typeof(NSError), args ["error"] as string) as NSError;
				_callback (friendIDs, error);
			});
			return null;
		}

		/// <summary>
		/// Registers to receive notifications of local player events.
		/// </summary>
		public virtual void RegisterListener (GKLocalPlayerListener listener)
		{
			// Only the listener's Uuid crosses to native code; null sends an empty string.
			UP_GKLocalPlayer_registerListener_ (
				this.Uuid, // me
				listener != null ? listener.Uuid : "" // listener
			);
		}

		#endregion
	}
}
