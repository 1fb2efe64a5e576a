using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.Core;
using System.Collections.Generic;
namespace TELREVIK.iOS.Native.GameKit
{
	/// <summary>
	/// Properties, methods, and notifications that track a player's progress within a particular game.
	/// </summary>
	public class GKAchievement : NSObject
	{
		static GKAchievement()
		{
			// Touching the flag makes sure the GameKit bindings are initialized.
			if(_GameKitInit._initialized)
			{
			}
		}
		
		public GKAchievement(string identifier) : base(_IosBaseClass._newHelper)
		{
			// The native side returns a string handle for the new object; a null or empty handle
			// means no native object was created.
			string uuid = UP_GKAchievement_alloc_initWithIdentifier_("GKAchievement", identifier);
			if(uuid != null && uuid.Length > 0)
			{
				_Init("GKAchievement", uuid);
			}
			else
			{
				// The wrapper stays unbound, and later property sets pass this null handle across
				// unchanged.
				_uuid = null;
			}
		}
		
		[DllImport("__Internal")]protected static extern void UP_GKAchievement_set_percentComplete(string objUuid, double value);
		/// <summary>
		/// The player's progress toward unlocking an achievement.
		/// This property is set as a percentage (0.0 - 100.0).
		/// </summary>
		public virtual double percentComplete {
			// The value is sent as given; the 0.0 - 100.0 range is not checked or clamped here.
			set {
				UP_GKAchievement_set_percentComplete(this.Uuid, value);
			}
		}
		
		[DllImport("__Internal")]protected static extern string UP_GKAchievement_alloc_initWithIdentifier_(string className, string identifier);
		
		[DllImport("__Internal")]protected static extern void UP_GKAchievement_reportAchievementWithCompletionHandler_(string objUuid, string completionHandler);
		/// <summary>
		/// Report an achievement to Game Center.
		/// Completion handler that is called after the achievement save attempt has finished.
		/// </summary>
		public virtual void ReportAchievement(System.Action<NSError> completionHandler) {
			// A null handler is sent as an empty string, so no callback key is registered for the
			// report.
			UP_GKAchievement_reportAchievementWithCompletionHandler_(this.Uuid, completionHandler != null ? _CallbackCache._Add(_reportAchievementWithCompletionHandler__completionHandler_callback, completionHandler, this) : "");
		}
		
		private static object _reportAchievementWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			// The handler is queued to the main thread, so it runs after this method has already
			// returned null.
			CoreXT.RunOnMainThread(delegate() {
				System.Action<NSError> _callback = _callbackGeneric as System.Action<NSError>;
				// The error arrives as a handle string in the argument dictionary and is turned
				// into an NSError wrapper here.
				NSError error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
				_callback(error);
			});
			return null;
		}
	}
}
