/*
 * Tests the wrappers for stored values, archiving, the photo library, the pasteboard, document
 * sharing and type tags. Each test starts CoreXT through Device.Start, seeds device state with
 * Device.Stub_seed where a wrapper reads it, calls the wrapper and checks its answer or the values
 * the device holds. Events from outside come in through Device.Fire with a selector or
 * notification name and a JSON argument object; Fire's return string is the JSON the handler
 * answered. Numbers stored on the device come back as long or double, which is why expected values
 * read 42L, 1L and so on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TELREVIK.iOS.Native.AssetsLibrary;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.MobileCoreServices;
using TELREVIK.iOS.Native.UIKit;
using UnityEngine;
using Xunit;

public class ExtrasTests
{
	public ExtrasTests ()
	{
		Device.Start ();
	}

	/// <summary>
	/// Bytes the save tests hand in as image data: the library accepts them, while the UTF-8 text
	/// bytes used below are refused with -3302.
	/// </summary>
	static readonly byte[] jpeg = { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0x10 };

	[Fact]
	public void UserDefaultsKeepIntegerDoubleAndObject ()
	{
		NSUserDefaults defaults = NSUserDefaults.StandardUserDefaults ();
		// Values written through one StandardUserDefaults() call are read through another;
		// integers come back as long, doubles as double, and ints nested in arrays as long too.
		defaults.SetInteger (42, "level");
		defaults.SetDouble (0.75, "volume");
		defaults.SetObject (new Dictionary<object, object> { { "name", "Ace" }, { "wins", new object[] { 1, 2 } } }, "pilot");
		Assert.Equal (42L, NSUserDefaults.StandardUserDefaults ().Object ("level"));
		Assert.Equal (0.75, defaults.Object ("volume"));
		Dictionary<object, object> pilot = (Dictionary<object, object>)defaults.Object ("pilot");
		Assert.Equal ("Ace", pilot ["name"]);
		Assert.Equal (new object[] { 1L, 2L }, pilot ["wins"]);
		defaults.RemoveObject ("level");
		Assert.Null (defaults.Object ("level"));
	}

	[Fact]
	public void MissingKeysReadNullAndSettingNullRemoves ()
	{
		NSUserDefaults defaults = NSUserDefaults.StandardUserDefaults ();
		Assert.Null (defaults.Object ("never-set"));
		defaults.SetObject ("x", "cleared");
		// Setting null removes the key, so it reads null just like a key never set.
		defaults.SetObject (null, "cleared");
		Assert.Null (defaults.Object ("cleared"));
		NSUbiquitousKeyValueStore store = NSUbiquitousKeyValueStore.DefaultStore ();
		Assert.Null (store.Object ("never-set"));
		store.SetString ("x", "gone");
		store.RemoveObject ("gone");
		// Removing from the iCloud store takes the key out of DictionaryRepresentation, not only
		// out of Object.
		Assert.False (store.DictionaryRepresentation ().ContainsKey ("gone"));
	}

	[Fact]
	public void ICloudStoreKeepsValuesAndReportsExternalChanges ()
	{
		NSUbiquitousKeyValueStore store = NSUbiquitousKeyValueStore.DefaultStore ();
		// The quotes check that string escaping survives the round trip.
		store.SetString ("say \"hi\"", "motto");
		store.SetDouble (1.5, "ratio");
		// 9007199254740993 is 2^53 + 1, which a double cannot hold exactly, so the equality shows
		// the value is kept as a 64-bit integer.
		store.SetLongLong (9007199254740993L, "big");
		Assert.Equal ("say \"hi\"", store.Object ("motto"));
		Assert.Equal (1.5, store.Object ("ratio"));
		Assert.Equal (9007199254740993L, store.Object ("big"));
		Dictionary<object, object> all = store.DictionaryRepresentation ();
		Assert.Equal (("say \"hi\"", 1.5), (all ["motto"], all ["ratio"]));
		store.RemoveObject ("ratio");
		Assert.Null (store.Object ("ratio"));
		Assert.True (store.Synchronize ());

		object sender = null;
		Dictionary<object, object> info = null;
		EventHandler<NSNotificationEventArgs> changed = (s, e) => { sender = s; info = e.userInfo; };
		// The handler gets the store as sender and the fired JSON as userInfo: reason 3 is read as
		// a long and cast to AccountChange, and the changed keys come back as an object array.
		store.DidChangeExternally += changed;
		Device.Fire (store.Uuid, NSUbiquitousKeyValueStore.NSUbiquitousKeyValueStoreDidChangeExternallyNotification,
			"{\"NSUbiquitousKeyValueStoreChangeReasonKey\":3,\"NSUbiquitousKeyValueStoreChangedKeysKey\":[\"motto\",\"big\"]}");
		Assert.Same (store, sender);
		Assert.Equal (NSUbiquitousKeyValueStoreChangeReasonValues.AccountChange,
			(NSUbiquitousKeyValueStoreChangeReasonValues)(long)info ["NSUbiquitousKeyValueStoreChangeReasonKey"]);
		Assert.Equal (new object[] { "motto", "big" }, info ["NSUbiquitousKeyValueStoreChangedKeysKey"]);

		// After the handler is removed, firing the notification again leaves sender null.
		store.DidChangeExternally -= changed;
		sender = null;
		Device.Fire (store.Uuid, NSUbiquitousKeyValueStore.NSUbiquitousKeyValueStoreDidChangeExternallyNotification, "{}");
		Assert.Null (sender);
	}

	[Fact]
	public void ICloudIdentityTokenAndItsChangeEvent ()
	{
		NSFileManager manager = NSFileManager.DefaultManager ();
		// Seeding the token as JSON null makes UbiquityIdentityToken answer null.
		Device.Stub_seed ("ubiquityIdentityToken", "null");
		Assert.Null (manager.UbiquityIdentityToken ());
		object token = null;
		// The handler asks for the token when the notification comes, so it sees the value seeded
		// just before the Fire, not the earlier null; the notification itself carries no
		// arguments.
		manager.UbiquityIdentityDidChange += (s, e) => token = ((NSFileManager)s).UbiquityIdentityToken ();
		Device.Stub_seed ("ubiquityIdentityToken", "\"account-7\"");
		Device.Fire (manager.Uuid, NSFileManager.NSUbiquityIdentityDidChangeNotification, null);
		Assert.Equal ("account-7", token);
	}

	[Fact]
	public void ArchivesAnObjectGraphToData ()
	{
		NSData data = NSKeyedArchiver.ArchivedData (new Dictionary<object, object> { { "name", "Ace" }, { "scores", new object[] { 3, 1.5 } } });
		// The archive is UTF-8 JSON: $archiver names NSKeyedArchiver and the object graph sits
		// under $top.root, with the int 3 read back as 3L.
		var archive = (Dictionary<object, object>)_Serializer._Deserialize (Encoding.UTF8.GetString (data.ToByteArray ()));
		Assert.Equal ("NSKeyedArchiver", archive ["$archiver"]);
		var root = (Dictionary<object, object>)((Dictionary<object, object>)archive ["$top"]) ["root"];
		Assert.Equal ("Ace", root ["name"]);
		Assert.Equal (new object[] { 3L, 1.5 }, root ["scores"]);
	}

	[Fact]
	public void EnumeratesTheLibraryGroupsOfTheTypesAsked ()
	{
		Device.Stub_seed ("photoLibrary", "{\"groups\":[{\"ALAssetsGroupPropertyName\":\"Camera Roll\",\"ALAssetsGroupPropertyType\":16}," +
			"{\"ALAssetsGroupPropertyName\":\"Trip\",\"ALAssetsGroupPropertyType\":2}]}");
		List<ALAssetsGroup> groups = new List<ALAssetsGroup> ();
		NSError error = null;
		// Only the group of type 16 is handed on; the block is then called once more with null,
		// which ends the enumeration, so two entries arrive and the type 2 group is skipped.
		new ALAssetsLibrary ().EnumerateGroups (16, (g, stop) => groups.Add (g), e => error = e);
		Assert.Equal (2, groups.Count);
		Assert.Equal ("Camera Roll", groups [0].Value ("ALAssetsGroupPropertyName"));
		Assert.Equal (16L, groups [0].Value ("ALAssetsGroupPropertyType"));
		Assert.Null (groups [0].Value ("ALAssetsGroupPropertyURL"));
		Assert.Null (groups [1]);
		Assert.Null (error);
	}

	[Fact]
	public void DeniedLibraryCallsTheFailureBlock ()
	{
		Device.Stub_seed ("photoLibrary", "{\"denied\":true,\"groups\":[{\"ALAssetsGroupPropertyType\":16}]}");
		int enumerated = 0;
		NSError error = null;
		// A denied library calls the failure block even for a mask with every bit set, and the
		// enumeration block never runs.
		new ALAssetsLibrary ().EnumerateGroups (0xFFFFFFFF, (g, stop) => enumerated++, e => error = e);
		Assert.Equal (0, enumerated);
		Assert.Equal ((ALAssetsLibrary.ErrorDomain, -3311), (error.Domain (), error.Code ()));
	}

	[Fact]
	public void SavesImageDataAndAnswersItsAssetURL ()
	{
		Device.Stub_seed ("photoLibrary", "{\"groups\":[]}");
		NSURL url = null;
		NSError error = null;
		new ALAssetsLibrary ().WriteImageDataToSavedPhotosAlbum (NSData.FromByteArray (jpeg),
			new Dictionary<object, object> { { "Orientation", 1 } }, (u, e) => { url = u; error = e; });
		Assert.Null (error);
		// A saved image answers an assets-library URL carrying an id and the JPG extension.
		Assert.StartsWith ("assets-library://asset/asset.JPG?id=", url.AbsoluteString ());
		Assert.EndsWith ("&ext=JPG", url.AbsoluteString ());
	}

	[Fact]
	public void FailedSaveReportsItsError ()
	{
		Device.Stub_seed ("photoLibrary", "{\"groups\":[]}");
		NSURL url = null;
		NSError error = null;
		ALAssetsLibrary library = new ALAssetsLibrary ();
		// Bytes the library cannot take fail with -3302 and a null URL, and null data fails with
		// the same code; a denied library fails with -3311 even for bytes that saved above.
		library.WriteImageDataToSavedPhotosAlbum (NSData.FromByteArray (Encoding.UTF8.GetBytes ("not an image")), null, (u, e) => { url = u; error = e; });
		Assert.Null (url);
		Assert.Equal ((ALAssetsLibrary.ErrorDomain, -3302), (error.Domain (), error.Code ()));
		library.WriteImageDataToSavedPhotosAlbum (null, null, (u, e) => error = e);
		Assert.Equal (-3302, error.Code ());
		Device.Stub_seed ("photoLibrary", "{\"denied\":true}");
		library.WriteImageDataToSavedPhotosAlbum (NSData.FromByteArray (jpeg), null, (u, e) => error = e);
		Assert.Equal (-3311, error.Code ());
	}

	[Fact]
	public void CopiesTextToTheGeneralPasteboard ()
	{
		UIPasteboard.GeneralPasteboard ().String = "copied text";
		// GeneralPasteboard answers the same pasteboard on each call, so text set through one call
		// reads back through the next.
		Assert.Equal ("copied text", UIPasteboard.GeneralPasteboard ().String);
	}

	[Fact]
	public void OpensADocumentInAnotherApp ()
	{
		UIDocumentInteractionController controller = UIDocumentInteractionController.InteractionController (new NSURL ("/tmp/report.dat", false));
		controller.UTI = "com.adobe.pdf";
		controller.annotation = new Dictionary<object, object> { { "page", 2 } };
		// UTI and annotation are stored on the device; the annotation's int page comes back as 2L.
		Assert.Equal ("com.adobe.pdf", controller.ValueForKey ("UTI"));
		Assert.Equal (2L, ((Dictionary<object, object>)controller.ValueForKey ("annotation")) ["page"]);
		List<string> seen = new List<string> ();
		controller.WillPresentOpenInMenu += (s, e) => seen.Add ("present");
		controller.DidDismissOpenInMenu += (s, e) => seen.Add ("dismiss");
		controller.WillBeginSendingToApplication += (s, e) => seen.Add ("begin " + e.application);
		controller.DidEndSendingToApplication += (s, e) => seen.Add ("end " + e.application);
		// PresentOpenInMenu raises WillPresentOpenInMenu before it returns, which puts present
		// first in the list, ahead of the fired events.
		Assert.True (controller.PresentOpenInMenu (new Rect { width = 10, height = 10 }, null, true));
		string delegateId = controller.Delegate.Uuid, args = "{\"controller\":\"" + controller.Uuid + "\",\"application\":\"com.apple.iBooks\"}";
		Device.Fire (delegateId, "documentInteractionController:willBeginSendingToApplication:", args);
		Device.Fire (delegateId, "documentInteractionController:didEndSendingToApplication:", args);
		Device.Fire (delegateId, "documentInteractionControllerDidDismissOpenInMenu:", args);
		Assert.Equal (new[] { "present", "begin com.apple.iBooks", "end com.apple.iBooks", "dismiss" }, seen);

		UIViewController viewController = (UIViewController)_ObjectCache._Create (typeof(UIViewController), Device.UP_NSObject_alloc_init ("UIViewController"));
		UIView view = (UIView)_ObjectCache._Create (typeof(UIView), Device.UP_NSObject_alloc_init ("UIView"));
		// The preview handlers get the controller wrapper itself, so c == controller gives width
		// 50; Fire returns each answer as JSON, which _Deserialize turns back into a Rect or into
		// the same wrapper objects the handlers returned.
		controller.rectForPreviewHandler = c => new Rect { x = 1, width = c == controller ? 50 : 0 };
		controller.viewControllerForPreviewHandler = c => viewController;
		controller.viewForPreviewHandler = c => view;
		Assert.Equal (50f, ((Rect)_Serializer._Deserialize (Device.Fire (delegateId, "documentInteractionControllerRectForPreview:", args))).width);
		Assert.Same (viewController, _Serializer._Deserialize (Device.Fire (delegateId, "documentInteractionControllerViewControllerForPreview:", args)));
		Assert.Same (view, _Serializer._Deserialize (Device.Fire (delegateId, "documentInteractionControllerViewForPreview:", args)));
	}

	[Fact]
	public void OpenInMenuShowsOnlyForTypesWithApps ()
	{
		List<string> seen = new List<string> ();
		UIDocumentInteractionController png = UIDocumentInteractionController.InteractionController (new NSURL ("/tmp/shot.png", false));
		UIDocumentInteractionController odd = UIDocumentInteractionController.InteractionController (new NSURL ("/tmp/save.xyz", false));
		png.WillPresentOpenInMenu += (s, e) => seen.Add ("png");
		odd.WillPresentOpenInMenu += (s, e) => seen.Add ("odd");
		// The png document shows the menu and raises its event; the .xyz one returns false and
		// raises nothing.
		Assert.True (png.PresentOpenInMenu (new Rect (), null, false));
		Assert.False (odd.PresentOpenInMenu (new Rect (), null, false));
		Assert.Equal (new[] { "png" }, seen);
	}

	/// <summary>
	/// Overrides only RectForPreview, so a fired ViewForPreview call on this delegate answers null.
	/// </summary>
	class PreviewDelegate : UIDocumentInteractionControllerDelegate
	{
		public override Rect RectForPreview (UIDocumentInteractionController controller)
		{
			return new Rect { height = 7 };
		}
	}

	[Fact]
	public void OwnDelegateAnswersOnlyWhatItOverrides ()
	{
		UIDocumentInteractionController controller = UIDocumentInteractionController.InteractionController (new NSURL ("/tmp/a.txt", false));
		PreviewDelegate own = new PreviewDelegate ();
		controller.Delegate = own;
		Assert.Same (own, controller.Delegate);
		string args = "{\"controller\":\"" + controller.Uuid + "\"}";
		Assert.Equal (7f, ((Rect)_Serializer._Deserialize (Device.Fire (own.Uuid, "documentInteractionControllerRectForPreview:", args))).height);
		Assert.Null (Device.Fire (own.Uuid, "documentInteractionControllerViewForPreview:", args));
	}

	[Fact]
	public void UTIPreferredMIMETypeAndExtension ()
	{
		// Known types give their preferred MIME type or extension; an unknown type, or a tag class
		// other than the two constants, gives null.
		Assert.Equal ("image/jpeg", UTType.CopyPreferredTag ("public.jpeg", UTType.kUTTagClassMIMEType));
		Assert.Equal ("pdf", UTType.CopyPreferredTag ("com.adobe.pdf", UTType.kUTTagClassFilenameExtension));
		Assert.Null (UTType.CopyPreferredTag ("com.example.unknown", UTType.kUTTagClassMIMEType));
		Assert.Null (UTType.CopyPreferredTag ("public.jpeg", "public.other-class"));
	}
}
