/*
 * Exercises the core layer and the native wrappers through the Device helper. Each test starts
 * CoreXT on its own thread, so that thread counts as the main thread. A test then calls wrapper
 * methods, raises device events with Device.Fire (which also runs one Engine frame so queued
 * main-thread handlers run) and reads values back through ValueForKey. Some checks reach private
 * static members by reflection (CoreXT._gameObj, NSObjectWrapper._wrappers, Finalize), so renaming
 * those breaks the tests only at run time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using TELREVIK.Core;
using TELREVIK.iOS.Internals;
using TELREVIK.iOS.Native.CoreFoundation;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;
using UnityEngine;
using Xunit;

public class CoreTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so Device.Start runs before each one and every
	/// test begins with CoreXT started on its own thread.
	/// </summary>
	public CoreTests ()
	{
		Device.Start ();
	}

	[Fact]
	public void CoreXTStartsWithDeviceFlagsAndTrialWatermark ()
	{
		// After Device.Start, CoreXT reports an iPhone: the iPhone and iPhone-or-iPod flags are
		// set, the iPad and iPod flags are not.
		Assert.True (CoreXT.IsDevice);
		Assert.True (CoreXT.IsiPhone && CoreXT.IsiPhoneOriPod);
		Assert.False (CoreXT.IsiPad || CoreXT.IsiPod);
		// The host object is read from the private static field by reflection; if the field is
		// renamed, GetField returns null and the test fails with an exception instead of an
		// assertion.
		GameObject host = (GameObject)typeof(CoreXT).GetField ("_gameObj", BindingFlags.NonPublic | BindingFlags.Static).GetValue (null);
		Assert.Equal ("TELREVIK Pro Sneak Peek", host.guiText.text);
	}

	[Fact]
	public void RunOnMainThreadRunsAtOnceOrOnTheNextUpdate ()
	{
		int ran = 0;
		// Called on the thread Device.Start recorded as main, the action runs before
		// RunOnMainThread returns, so ran is 1 at once.
		CoreXT.RunOnMainThread (() => ran++);
		Assert.Equal (1, ran);
		// From another thread the action is only queued: after Join it is waiting but ran is still
		// 1, and the Engine.Frame below runs it, taking ran to 2.
		Thread worker = new Thread (() => CoreXT.RunOnMainThread (() => ran++));
		worker.Start ();
		worker.Join ();
		Assert.Equal (1, ran);
		Engine.Frame ();
		Assert.Equal (2, ran);
		// An action that throws runs once; the actions run before it don't run again, and those
		// after it run on the next Update.
		List<string> seen = new List<string> ();
		Thread thrower = new Thread (() => {
			CoreXT.RunOnMainThread (() => seen.Add ("a"));
			CoreXT.RunOnMainThread (() => { throw new InvalidOperationException (); });
			CoreXT.RunOnMainThread (() => seen.Add ("b"));
		});
		thrower.Start ();
		thrower.Join ();
		// Two frames are needed, since by the rule above the action after the throwing one waits
		// for the following Update.
		Engine.Frames (2);
		Assert.Equal (new[] { "a", "b" }, seen);
	}

	[Fact]
	public void PauseAndResumeRaiseTheirEvents ()
	{
		List<string> seen = new List<string> ();
		// CoreXT's pause events are static, so both handlers are removed before the assertion;
		// left attached, they would keep adding to this list for the rest of the run.
		EventHandler<EventArgs> paused = (s, e) => seen.Add ("paused"), resumed = (s, e) => seen.Add ("resumed");
		CoreXT.ApplicationPaused += paused;
		CoreXT.ApplicationResumed += resumed;
		Engine.Pause (true);
		Engine.Pause (false);
		CoreXT.ApplicationPaused -= paused;
		CoreXT.ApplicationResumed -= resumed;
		Assert.Equal (new[] { "paused", "resumed" }, seen);
	}

	[Fact]
	public void NSErrorValuesAreCopiedToTheEventArgs ()
	{
		NSError error = new NSError ();
		// The event args read the code, domain and localizedDescription keys of the NSError, so
		// the values are set under those key names.
		error.SetValueForKey (4, "code");
		error.SetValueForKey ("SKErrorDomain", "domain");
		error.SetValueForKey ("no", "localizedDescription");
		TELREVIKErrorEventArgs args = new TELREVIKErrorEventArgs (error);
		Assert.Equal ((4, "SKErrorDomain", "no"), (args.code, args.domain, args.description));
	}

	[Fact]
	public void NSObjectKeyValuesRoundTripAndSelectorsAnswer ()
	{
		NSError obj = new NSError ();
		obj.SetValueForKey (new object[] { 1, "two" }, "list");
		// Values come back from the device converted: the int 1 returns as the long 1L, and a key
		// never set reads null.
		Assert.Equal (new object[] { 1L, "two" }, obj.ValueForKey ("list"));
		Assert.Null (obj.ValueForKey ("unset"));
		// RespondsToSelector answers true for a known NSObject selector and for a key that holds a
		// value, and false for an unknown selector.
		Assert.True (obj.RespondsToSelector ("valueForKey:"));
		Assert.True (obj.RespondsToSelector ("list"));
		Assert.False (obj.RespondsToSelector ("fly:"));
	}

	[Fact]
	public void CFTypeConvertsValuesBothWays ()
	{
		// A string converts back to itself, but ToString on a number gives null rather than its
		// text, and ToInt of 2.5 gives 2.
		Assert.Equal ("text", CFType.FromObject ("text").ToString ());
		Assert.Null (CFType.FromObject (3).ToString ());
		Assert.Equal (2, CFType.FromObject (2.5).ToInt ());
		DateTime when = new DateTime (2020, 5, 1, 12, 0, 0, DateTimeKind.Utc);
		// The date is compared after ToUniversalTime, since ToDateTime may hand back the same
		// instant in local time.
		Assert.Equal (when, CFType.FromObject (when).ToDateTime ().ToUniversalTime ());
		CFType dict = CFType.FromObject (new Dictionary<object, object> { { "a", 1 } });
		// As with key values, the int 1 inside the dictionary reads back as 1L; Cast keeps the
		// Uuid, so it wraps the same native object.
		Assert.Equal (1L, dict.ToDictionary () ["a"]);
		Assert.Equal (dict.Uuid, dict.Cast<CFType> ().Uuid);
	}

	[Fact]
	public void TexturePixelsRoundTripThroughCGImageAndTurn ()
	{
		Texture2D tex = new Texture2D (2, 1);
		Color32 red = new Color32 { r = 255, a = 255 }, blue = new Color32 { b = 255, a = 255 };
		tex.SetPixels32 (new[] { red, blue });
		CGImage image = CGImage.FromTexture2D (tex);
		Assert.Equal ((2, 1), ((int)image.GetWidth (), (int)image.GetHeight ()));
		Assert.Equal (new[] { red, blue }, image.ToTexture2D ().GetPixels32 ());
		// A 90 degree turn swaps the sides, 2 by 1 becoming 1 by 2, and listed bottom first the
		// pixels stay red then blue; at 180 degrees the row is reversed to blue, red.
		Texture2D turned = image.ToTexture2D (1f, 90f);
		Assert.Equal ((1, 2), (turned.width, turned.height));
		Assert.Equal (new[] { red, blue }, turned.GetPixels32 ());
		Assert.Equal (new[] { blue, red }, image.ToTexture2D (1f, 180f).GetPixels32 ());
		// A 2 by 2 image made at scale 2 is expected back 4 pixels wide when read at scale 2.
		Assert.Equal (4, CGImage.FromPixels32 (new[] { red, red, red, red }, 2, 2, 2f).ToTexture2D (2f).width);
		// A 45 degree turn gives null, and copying into a texture of another size (3 by 3 against
		// the image's 2 by 1) returns false.
		Assert.Null (image.ToTexture2D (1f, 45f));
		Assert.False (image.CopyToTexture2D (new Texture2D (3, 3)));
	}

	[Fact]
	public void NSDataGoesToAndFromBytesAndFiles ()
	{
		byte[] bytes = { 1, 2, 3 };
		NSData data = NSData.FromByteArray (bytes);
		Assert.Equal (3u, data.Length ());
		string path = Path.Combine (Path.GetTempPath (), "nsdata-test.bin");
		Assert.True (data.WriteToFile (path, true));
		Assert.Equal (bytes, File.ReadAllBytes (path));
		// Data can be read back from a path or from a file NSURL; a missing file and a web URL
		// both give a wrapper whose IsNil is true.
		Assert.Equal (bytes, new NSData (path).ToByteArray ());
		Assert.Equal (bytes, new NSData (new NSURL (path, false)).ToByteArray ());
		Assert.True (new NSData (path + ".missing").IsNil);
		Assert.True (new NSData (new NSURL ("http://example.com/x")).IsNil);
	}

	[Fact]
	public void NSNumberFormatterFormatsInStyleAndLocale ()
	{
		NSNumberFormatter formatter = new NSNumberFormatter ();
		formatter.SetNumberStyle (NSNumberFormatterStyle.Currency);
		// With no locale set, currency style gives a dollar sign, comma grouping and two decimals.
		Assert.Equal ("$1,234.50", formatter.String (1234.5));
		// A locale is made by wrapping a fresh native object through _ObjectCache._Create, then
		// given an identifier as a key value.
		NSLocale german = (NSLocale)_ObjectCache._Create (typeof(NSLocale), Device.UP_NSObject_alloc_init ("NSLocale"));
		german.SetValueForKey ("de_DE", "localeIdentifier");
		formatter.SetLocale (german);
		// The locale decides separators and where the symbol goes; in Percent style 0.5 is
		// multiplied by 100, giving "50 %".
		Assert.Equal ("1.234,50 €", formatter.String (1234.5));
		formatter.SetNumberStyle (NSNumberFormatterStyle.Percent);
		Assert.Equal ("50 %", formatter.String (0.5));
	}

	[Fact]
	public void NSURLAndRequestAnswerTheirParts ()
	{
		NSURL file = new NSURL ("/tmp/a/b.txt", false);
		// Built from a path with false, the URL has the file scheme, and PathComponents starts
		// with the root "/".
		Assert.Equal ("file:///tmp/a/b.txt", file.AbsoluteString ());
		Assert.Equal (("file", "/tmp/a/b.txt"), (file.Scheme (), file.Path ()));
		Assert.Equal (new object[] { "/", "tmp", "a", "b.txt" }, file.PathComponents ());
		NSURL web = new NSURL ("https://example.com/x/y?q=1");
		Assert.Equal (("https", "/x/y"), (web.Scheme (), web.Path ()));
		// Text that is not a URL gives an IsNil wrapper; the request hands back the very NSURL
		// wrapper it was given, as Assert.Same checks identity.
		Assert.True (new NSURL ("not a url").IsNil);
		Assert.Same (web, new NSURLRequest (web).URL ());
	}

	class PickerDelegate : UIImagePickerControllerDelegate
	{
		public UIImagePickerController cancelled;

		public override void DidCancel (UIImagePickerController picker)
		{
			cancelled = picker;
		}
	}

	[Fact]
	public void ImagePickerEventsAndDelegateSubclass ()
	{
		UIImagePickerController picker = new UIImagePickerController ();
		picker.sourceType = UIImagePickerControllerSourceType.Camera;
		picker.cameraDevice = UIImagePickerControllerCameraDevice.Front;
		Dictionary<object, object> info = null;
		object sender = null;
		picker.DidFinishPickingMediaWithInfo += (s, e) => { sender = s; info = e.info; };
		picker.DidCancel += (s, e) => info = null;
		string image = Device.UP_NSObject_alloc_init ("UIImage");
		// The argument JSON names the picker by its Uuid, and an info value written as an object
		// with __ref and __class comes back as a wrapper of that class, UIImage here.
		Device.Fire (picker.Delegate.Uuid, "imagePickerController:didFinishPickingMediaWithInfo:",
			"{\"picker\":\"" + picker.Uuid + "\",\"info\":{\"UIImagePickerControllerMediaType\":\"public.image\",\"UIImagePickerControllerOriginalImage\":{\"__ref\":\"" + image + "\",\"__class\":\"UIImage\"}}}");
		Assert.Same (picker, sender);
		Assert.Equal ("public.image", info [UIImagePickerController.MediaType]);
		Assert.Equal (image, ((UIImage)info [UIImagePickerController.OriginalImage]).Uuid);

		// Replacing the default delegate with a subclass sends later device calls on its Uuid to
		// its overrides.
		PickerDelegate own = new PickerDelegate ();
		picker.Delegate = own;
		Assert.Same (own, picker.Delegate);
		Device.Fire (own.Uuid, "imagePickerControllerDidCancel:", "{\"picker\":\"" + picker.Uuid + "\"}");
		Assert.Same (picker, own.cancelled);
		// PickerDelegate does not override the finishing method, and firing that selector on it
		// answers null.
		Assert.Null (Device.Fire (own.Uuid, "imagePickerController:didFinishPickingMediaWithInfo:", "{}"));
	}

	[Fact]
	public void PickerViewHandlersAnswerThePicker ()
	{
		UIPickerView picker = new UIPickerView (new Rect { width = 320, height = 216 });
		picker.numberOfComponentsInHandler = p => 2;
		picker.numberOfRowsInComponentHandler = (p, component) => component == 0 ? 3 : 5;
		picker.titleForRowHandler = (p, row, component) => "row " + row;
		UIPickerView.DidSelectRowEventArgs selected = null;
		picker.DidSelectRow += (s, e) => selected = e;
		Assert.Equal (2, picker.numberOfComponents);
		string pickerArg = "{\"pickerView\":\"" + picker.Uuid + "\",\"row\":4,\"component\":1}";
		// Fire returns the handler's answer as JSON: component 1 has 5 rows, giving "5", and the
		// title comes back quoted.
		Assert.Equal ("5", Device.Fire (picker.dataSource.Uuid, "pickerView:numberOfRowsInComponent:", pickerArg));
		Assert.Equal ("\"row 4\"", Device.Fire (picker.Delegate.Uuid, "pickerView:titleForRow:forComponent:", pickerArg));
		Device.Fire (picker.Delegate.Uuid, "pickerView:didSelectRow:inComponent:", pickerArg);
		Assert.Equal ((4, 1), (selected.row, selected.component));
		// After the didSelectRow event, SelectedRowInComponent(1) reads 4.
		Assert.Equal (4, picker.SelectedRowInComponent (1));
		// No width handler is set, and the width answer is 0.
		Assert.Equal ("0", Device.Fire (picker.Delegate.Uuid, "pickerView:widthForComponent:", pickerArg));
	}

	[Fact]
	public void LabelValuesReachTheDevice ()
	{
		UILabel label = new UILabel (new Rect { width = 100, height = 20 });
		UIColor color = (UIColor)_ObjectCache._Create (typeof(UIColor), Device.UP_NSObject_alloc_init ("UIColor"));
		label.text = "Hello";
		label.numberOfLines = 2;
		label.textAlignment = NSTextAlignment.Center;
		label.textColor = color;
		// Each property is stored on the device: the enum as its number (Center is 1L), the colour
		// as the UIColor's Uuid, and the frame as the Rect given to the constructor.
		Assert.Equal ("Hello", label.ValueForKey ("text"));
		Assert.Equal (2L, label.ValueForKey ("numberOfLines"));
		Assert.Equal (1L, label.ValueForKey ("textAlignment"));
		Assert.Equal (color.Uuid, label.ValueForKey ("textColor"));
		Assert.Equal (100f, ((Rect)label.ValueForKey ("frame")).width);
	}

	public class Wrapper : NSObjectWrapper
	{
	}

	[Fact]
	public void NSObjectWrapperKeepsOneLiveWrapperPerId ()
	{
		NSError obj = new NSError ();
		NSObjectWrapper first = NSObjectWrapper.CreateWrapper (typeof(Wrapper), obj);
		// CreateWrapper keeps one wrapper per native object: asked again for the same object it
		// returns the first one, which GetWrapper also finds by Uuid, its ID.
		Assert.Same (first, NSObjectWrapper.CreateWrapper (typeof(Wrapper), obj));
		Assert.Same (first, NSObjectWrapper.GetWrapper (obj.Uuid));
		Assert.Equal (obj.Uuid, first.ID);
		// Passing NSError as the wrapper type gives null.
		Assert.Null (NSObjectWrapper.CreateWrapper (typeof(NSError), new NSError ()));
		// A dead wrapper's finalizer, run after a new wrapper took its id, leaves the new one.
		NSError other = new NSError ();
		// The private wrapper table is fetched by reflection and locked around the drop, the
		// collection and the new wrapper; the finalizer queued by GC.Collect is only waited for
		// after the block, so it runs after second has taken the id.
		object table = typeof(NSObjectWrapper).GetField ("_wrappers", BindingFlags.NonPublic | BindingFlags.Static).GetValue (null);
		NSObjectWrapper second;
		lock (table) {
			Drop (other);
			GC.Collect ();
			second = NSObjectWrapper.CreateWrapper (typeof(Wrapper), other);
		}
		GC.WaitForPendingFinalizers ();
		Assert.Same (second, NSObjectWrapper.GetWrapper (other.Uuid));
		// A wrapper that was never given an id finalizes without an error.
		Wrapper bare = new Wrapper ();
		// SuppressFinalize keeps the garbage collector from running the finalizer again after the
		// direct call below.
		GC.SuppressFinalize (bare);
		typeof(NSObjectWrapper).GetMethod ("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke (bare, null);
	}

	/// <summary>
	/// NoInlining keeps Drop a separate call, so the wrapper it creates has no reference left in
	/// the test's frame and GC.Collect can reclaim it.
	/// </summary>
	[MethodImpl (MethodImplOptions.NoInlining)]
	private static void Drop (NSObject obj)
	{
		NSObjectWrapper.CreateWrapper (typeof(Wrapper), obj);
	}

	[Fact]
	public void NSRangeEqualityHashAndText ()
	{
		Assert.Equal (new NSRange (6, 5), new NSRange (6, 5));
		// Equality compares location and length in place, so (6, 5) and (5, 6) differ.
		Assert.NotEqual (new NSRange (6, 5), new NSRange (5, 6));
		Assert.Equal (new NSRange (6, 5).GetHashCode (), new NSRange (6, 5).GetHashCode ());
		Assert.Equal ("(location:6, length:5)", new NSRange (6, 5).ToString ());
	}

	[Fact]
	public void PlayerRunsTheTypedCommands ()
	{
		// Run takes one typed command and returns its reply text: an assignment echoes the value
		// set, and a bad command, value or type answers an error line.
		Assert.Equal ("Screen.width = 2048", Player.Program.Run ("Screen.width=2048"));
		Assert.StartsWith ("ran 2 frames", Player.Program.Run ("frames 2"));
		Assert.Equal ("paused", Player.Program.Run ("pause"));
		Assert.Equal ("unknown command: fly", Player.Program.Run ("fly"));
		Assert.Equal ("bad value in: Screen.width=wide", Player.Program.Run ("Screen.width=wide"));
		Assert.Equal ("no such type: Nowhere", Player.Program.Run ("Nowhere.x=1"));
		// Sets Screen.width to 1024 after the 2048 set above, which would otherwise stay set for
		// later tests.
		Player.Program.Run ("Screen.width=1024");
	}
}
