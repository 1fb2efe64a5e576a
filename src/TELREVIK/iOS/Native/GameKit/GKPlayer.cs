/*
 * Wraps a Game Center player: the alias, display name and player ID are read straight from native
 * code by Uuid, while photos and batches of players load asynchronously. Each asynchronous load
 * registers its delegate with _CallbackCache. Results come back through a static callback that
 * converts ids or serialized data into managed values and calls the delegate on the main thread.
 */
using System;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Internals;
using System.Collections.Generic;

namespace TELREVIK.iOS.Native.GameKit
{
	public partial class GKPlayer : NSObject
	{
		static GKPlayer ()
		{
			if (_GameKitInit._initialized) {
			}
		}
		
		#region GKPlayer Properties

		/// <summary>
		/// The local player's nickname.
		/// </summary>
		public virtual string alias {
			get {
				return UP_GKPlayer_get_alias (this.Uuid);
			}
		}
		

		/// <summary>
		/// The player's human-readable name.
		/// </summary>
		public virtual string displayName {
			get {
				return UP_GKPlayer_get_displayName (this.Uuid);
			}
		}
		

		/// <summary>
		/// An alphanumeric string that uniquely identifies a player.
		/// </summary>
		public virtual string playerID {
			get {
				return UP_GKPlayer_get_playerID (this.Uuid);
			}
		}
		

		#endregion

		#region GKPlayer Methods

		/// <summary>
		/// Loads player objects for an array of player identifiers.
		/// </summary>
		public static void LoadPlayers (object[] identifiers, Action<object[], NSError> completionHandler)
		{
			// LoadPlayers is static, so the identifier array is serialized with _Serializer and
			// the callback has a null owner instead of a player.
			UP_GKPlayer_loadPlayersForIdentifiers_withCompletionHandler_ (
				_Serializer._Serialize (identifiers), // identifiers
				completionHandler != null ? _CallbackCache._Add (_loadPlayersForIdentifiers_withCompletionHandler__completionHandler_callback, completionHandler, null) : "" // completionHandler
			);
		}
		
		private static object _loadPlayersForIdentifiers_withCompletionHandler__completionHandler_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			Core.CoreXT.RunOnMainThread (() => {
				var _callback = _callbackGeneric as Action<object[], NSError>;
				// A deserialized value that is not an object array yields null rather than a
				// players array.
				var players = _Serializer._Deserialize (args ["players"]) as object[];
				var error = _ObjectCache._Create (typeof(NSError), args ["error"] as string) as NSError;
				_callback (players, error);
			});
			return null;
		}

		/// <summary>
		/// Loads the photo for this player.
		/// </summary>
		public virtual void LoadPhoto (GKPhotoSize size, Action<UIImage, NSError> completionHandler)
		{
			// The photo size enum is sent as its integer value.
			UP_GKPlayer_loadPhotoForSize_withCompletionHandler_ (
				this.Uuid, // me
				(int) size, // size
				completionHandler != null ? _CallbackCache._Add (_loadPhotoForSize_withCompletionHandler__completionHandler_callback, completionHandler, this) : "" // completionHandler
			);
		}
		
		private static object _loadPhotoForSize_withCompletionHandler__completionHandler_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			Core.CoreXT.RunOnMainThread (() => {
				var _callback = _callbackGeneric as Action<UIImage, NSError>;
				// The photo comes back as a UIImage id and the error as an NSError id, each
				// wrapped through _ObjectCache.
				var photo = _ObjectCache._Create (typeof(UIImage), args ["photo"] as string) as UIImage;
				var error = _ObjectCache._Create (typeof(NSError), args ["error"] as string) as NSError;
				_callback (photo, error);
			});
			return null;
		}

		#endregion
	}
}
