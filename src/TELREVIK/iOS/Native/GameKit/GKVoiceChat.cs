using System;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using System.Collections.Generic;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKVoiceChat : NSObject
	{
		/// <summary>
		/// The read forces the static initialization of _GameKitInit.
		/// </summary>
		static GKVoiceChat ()
		{
			if (_GameKitInit._initialized) {
			}
		}

		/// <summary>
		/// The state of the voice chat. Setting active to YES starts a voice chat running on the local system.
		/// An additional chat may be expensive or consume all available system resources, so the previous
		/// is stopped if active is set to YES. Setting active to NO stops the chat.
		/// </summary>
		public virtual bool active {
			set {
				UP_GKVoiceChat_set_active (
					this.Uuid,
					value
				);
			}
		}
		
		/// <summary>
		/// playerStateUpdateHandler
		/// </summary>
		public virtual Action<string, GKVoiceChatPlayerState> playerStateUpdateHandler {
			set {
				UP_GKVoiceChat_set_playerStateUpdateHandler (
					this.Uuid,
					value != null ? _CallbackCache._Add (_set_playerStateUpdateHandler_value_callback, value, this) : ""
				);
			}
		}
		
		/// <summary>
		/// Queued onto the main thread, so this returns null before the handler runs.
		/// </summary>
		private static object _set_playerStateUpdateHandler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args) {
			Core.CoreXT.RunOnMainThread (() => {
				var _callback = _callbackGeneric as System.Action<string, GKVoiceChatPlayerState>;
				var playerID = args["playerID"] as string;
				// state arrives boxed. Enum.ToObject needs an integral value and passes unnamed
				// numbers through unchanged.
				var state = (GKVoiceChatPlayerState)System.Enum.ToObject(typeof(GKVoiceChatPlayerState), args["state"]);
				_callback(playerID, state);
			});
			return null;
		}


		/// <summary>
		/// Start processing audio input
		/// </summary>
		public virtual void Start ()
		{
			// Start and Stop only forward to the native chat and keep no managed state.
			UP_GKVoiceChat_start (this.Uuid);
		}

		/// <summary>
		/// Stop processing audio input
		/// </summary>
		public virtual void Stop ()
		{
			UP_GKVoiceChat_stop (this.Uuid);
		}

	}
}
