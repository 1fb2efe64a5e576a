/*
 * Wraps a native photo assets library object, addressed by a string id, so C# code can list asset
 * groups and save image data to the saved photos album. Each public method passes this object's id
 * and its arguments to a native entry point. Any supplied delegate is first stored in
 * _CallbackCache, and the key that comes back is sent in its place. When the native side answers,
 * it calls one of the static callbacks with a string-keyed argument dictionary. That callback
 * turns the object ids back into wrapper objects through _ObjectCache and runs the caller's
 * delegate on the main thread.
 */
using System;
using System.Runtime.InteropServices;

using System.Collections.Generic;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.AssetsLibrary;

using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.AssetsLibrary
{
	public class ALAssetsLibrary : NSObject
	{
		
		[DllImport ("__Internal")]
		protected static extern void UP_ALAssetsLibrary_enumerateGroupsWithTypes_usingBlock_failureBlock_(string objUuid, uint types, string enumerationBlock, string failureBlock);
		[DllImport ("__Internal")]
		protected static extern void UP_ALAssetsLibrary_writeImageDataToSavedPhotosAlbum_metadata_completionBlock_(string objUuid, string imageData, string metadata, string completionBlock);
		public new const string ErrorDomain = "ALAssetsLibraryErrorDomain";
		public const string ALAssetLibraryUpdatedAssetsKey = "ALAssetLibraryUpdatedAssetsKey";
		public const string ALAssetLibraryInsertedAssetGroupsKey = "ALAssetLibraryInsertedAssetGroupsKey";
		public const string ALAssetLibraryUpdatedAssetGroupsKey = "ALAssetLibraryUpdatedAssetGroupsKey";
		public const string ALAssetLibraryDeletedAssetGroupsKey = "ALAssetLibraryDeletedAssetGroupsKey";
		public const string ALAssetsLibraryChangedNotification = "ALAssetsLibraryChangedNotification";
		#region Constructor
		static ALAssetsLibrary()
		{
			// Reading _CoreExtrasInit._initialized forces that class's static constructor to run,
			// so its native setup happens before any library object exists; the branch body is
			// empty because only the read matters.
			if (!_CoreExtrasInit._initialized) {
			}
		}
		public ALAssetsLibrary() : base(_IosBaseClass._newHelper)
		{
			string uuidAlloc = _IosBaseClass.UP_NSObject_alloc_init ("ALAssetsLibrary");

			// If the native allocation gives back a null or empty id, _Init is skipped and the
			// wrapper keeps a null _uuid.
			if (uuidAlloc != null && uuidAlloc.Length > 0) {
				// alloc successful
				this._Init ("ALAssetsLibrary", uuidAlloc);
			} else {
				this._uuid = null;
			}
		}
		#endregion
		

		#region Methods
		
		
		
		public virtual void EnumerateGroups(uint types, Action<ALAssetsGroup, bool> enumerationBlock, Action<NSError> failureBlock)
		{
			// A null delegate is sent as an empty string rather than a cache key; otherwise
			// _CallbackCache._Add stores the delegate together with its static callback and this
			// instance, and that key is what native code receives.
			UP_ALAssetsLibrary_enumerateGroupsWithTypes_usingBlock_failureBlock_(base.Uuid, types,
			                                                       (enumerationBlock != null) 
			                                                       ? _CallbackCache._Add(_enumerateGroupsWithTypes_usingBlock_failureBlock__enumerationBlock_callback, enumerationBlock, this)
			                                                       : "",
			                                                       (failureBlock != null) 
			                                                       ? _CallbackCache._Add(_enumerateGroupsWithTypes_usingBlock_failureBlock__failureBlock_callback, failureBlock, this)
			                                                       : "");
		}
		private static object _enumerateGroupsWithTypes_usingBlock_failureBlock__enumerationBlock_callback (Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			// The callback itself returns null at once; the group and stop values are read, and
			// the delegate called, only later inside the main-thread dispatch.
			TELREVIK.Core.CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<TELREVIK.iOS.Native.AssetsLibrary.ALAssetsGroup, bool>;
				TELREVIK.iOS.Native.AssetsLibrary.ALAssetsGroup group = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.AssetsLibrary.ALAssetsGroup), args["group"] as string) as TELREVIK.iOS.Native.AssetsLibrary.ALAssetsGroup;
				// Convert.ChangeType accepts any convertible value, so a stop entry of integer 1
				// or of the string "True" both become true.
				bool stop = (bool)Convert.ChangeType(args["stop"], typeof(bool));
				_callback(group, stop);
			});
			
			return null;
		}
		private static object _enumerateGroupsWithTypes_usingBlock_failureBlock__failureBlock_callback (Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			TELREVIK.Core.CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<TELREVIK.iOS.Native.Foundation.NSError>;
				TELREVIK.iOS.Native.Foundation.NSError error = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.Foundation.NSError), args["error"] as string) as TELREVIK.iOS.Native.Foundation.NSError;
				_callback(error);
			});
			
			return null;
		}
		public virtual void WriteImageDataToSavedPhotosAlbum(NSData imageData, Dictionary<object, object> metadata, Action<NSURL, NSError> completionBlock)
		{
			// A null imageData is sent as an empty string, and metadata is sent as the string that
			// _Serializer produces; the completion delegate uses the same cache-key scheme as
			// EnumerateGroups.
			UP_ALAssetsLibrary_writeImageDataToSavedPhotosAlbum_metadata_completionBlock_(base.Uuid, (imageData != null) ? imageData.Uuid : ""
			                                                                , _Serializer._Serialize(metadata)
			                                                                , (completionBlock != null)
			                                                       ? _CallbackCache._Add(_writeImageDataToSavedPhotosAlbum_metadata_completionBlock__completionBlock_callback, completionBlock, this)
			                                                       : "");
		}
		private static object _writeImageDataToSavedPhotosAlbum_metadata_completionBlock__completionBlock_callback (Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			TELREVIK.Core.CoreXT.RunOnMainThread(delegate {
				var _callback = _callbackGeneric as Action<TELREVIK.iOS.Native.Foundation.NSURL, TELREVIK.iOS.Native.Foundation.NSError>;
				TELREVIK.iOS.Native.Foundation.NSURL assetURL = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.Foundation.NSURL), args["assetURL"] as string) as TELREVIK.iOS.Native.Foundation.NSURL;
				TELREVIK.iOS.Native.Foundation.NSError error = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.Foundation.NSError), args["error"] as string) as TELREVIK.iOS.Native.Foundation.NSError;
				_callback(assetURL, error);
			});
			
			return null;
		}
		
		#endregion

	}
}
