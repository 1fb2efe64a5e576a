using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.Core;
using System.Collections.Generic;
namespace TELREVIK.iOS.Native.GameKit
{
	/// <summary>
	/// An object that accesses player score data for access by games.
	/// </summary>
	public class GKLeaderboard : NSObject
	{
		static GKLeaderboard()
		{
			// Touching the flag makes sure the GameKit bindings are initialized.
			if(_GameKitInit._initialized)
			{
			}
		}
		
		public GKLeaderboard() : base(_IosBaseClass._newHelper)
		{
			// A null or empty handle means no native leaderboard was created; the wrapper is then
			// left unbound.
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("GKLeaderboard");
			if(uuid != null && uuid.Length > 0)
			{
				_Init("GKLeaderboard", uuid);
			}
			else
			{
				_uuid = null;
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKLeaderboard_set_category(string objUuid, string value);
		/// <summary>
		/// The category of the leaderboard.
		/// </summary>
		public virtual string category {
			set {
				// The value is passed through unchanged, including null.
				UP_GKLeaderboard_set_category(this.Uuid, value);
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKLeaderboard_set_playerScope(string objUuid, int value);
		/// <summary>
		/// The scope of players.
		/// This provides a way to filter the player for whom the leaderboard loads scores.
		/// </summary>
		public virtual GKLeaderboardPlayerScope playerScope {
			set {
				// The enum crosses as its integer value, so the member values must match the
				// native constants.
				UP_GKLeaderboard_set_playerScope(this.Uuid, (int)value);
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKLeaderboard_set_range(string objUuid, string value);
		/// <summary>
		/// The range of ranks to retrieve.
		/// This property provides a way to support pagination of leaderboard scores.
		/// </summary>
		public virtual NSRange range {
			set {
				// The range is serialized to a string before crossing. Ranks are 1-based, so
				// location 1 with length 25 asks for the first 25 ranks.
				UP_GKLeaderboard_set_range(this.Uuid, _Serializer._Serialize(value));
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKLeaderboard_set_timeScope(string objUuid, int value);
		/// <summary>
		/// The time scope of scores to retrieve.
		/// </summary>
		public virtual GKLeaderboardTimeScope timeScope {
			set {
				// The enum crosses as its integer value, so the member values must match the
				// native constants.
				UP_GKLeaderboard_set_timeScope(this.Uuid, (int)value);
			}
		}
		
		[DllImport("__Internal")]protected static extern string UP_GKLeaderboard_get_title(string objUuid);
		/// <summary>
		/// A user-displayable title for the leaderboard.
		/// </summary>
		public virtual string title {
			get {
				// Each read asks the native side again; nothing is cached here.
				return UP_GKLeaderboard_get_title(this.Uuid);
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKLeaderboard_loadScoresWithCompletionHandler_(string objUuid, string completionHandler);
		/// <summary>
		/// Retrieves the scores of the leaderboard.
		/// Completion handler that is called when the score retrieval finishes.
		/// </summary>
		public virtual void LoadScores(System.Action<object[], NSError> completionHandler) {
			// A null handler is sent as an empty string, so no callback key is registered for the
			// load.
			UP_GKLeaderboard_loadScoresWithCompletionHandler_(this.Uuid, completionHandler != null ? _CallbackCache._Add(_loadScoresWithCompletionHandler__completionHandler_callback, completionHandler, this) : "");
		}
		
		private static object _loadScoresWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			// Scores and the error are unpacked on the main thread, after this method has returned
			// null.
			CoreXT.RunOnMainThread(delegate() {
				System.Action<object[], NSError> _callback = _callbackGeneric as System.Action<object[], NSError>;
				// The "as" cast yields null when the payload is not an array. The element types
				// are not fixed by this code.
				object[] scores = _Serializer._Deserialize(args["scores"]) as object[];
				// The error arrives as a handle string and is turned into an NSError wrapper.
				NSError error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
				_callback(scores, error);
			});
			return null;
		}
	}
}
