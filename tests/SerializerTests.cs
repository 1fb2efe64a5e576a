/*
 * Checks the bridge's JSON wire format and its object cache. Structs, dates, arrays and enums must
 * serialize to exact text and parse back. Wrapped objects must travel as "__ref" handles that
 * resolve to the same instance. The cache keeps one wrapper per handle. A delegate callback whose
 * arguments are null or missing must still reach the handler.
 */
using System;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;
using UnityEngine;
using Xunit;

public class SerializerTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so Device.Start runs before each one.
	/// </summary>
	public SerializerTests ()
	{
		Device.Start ();
	}

	[Fact]
	public void WireFormatBothWays ()
	{
		// A Rect gets a "__struct" tag and all four fields, including the default x of 0. Whole
		// float values are written without a decimal point.
		Assert.Equal ("{\"__struct\":\"Rect\",\"x\":0,\"y\":1,\"width\":320,\"height\":216}", _Serializer._Serialize (new Rect { y = 1, width = 320, height = 216 }));
		// The parsed Rect equals one built with only width set, because the other fields in the
		// text are zero.
		Assert.Equal (new Rect { width = 320 }, _Serializer._Deserialize ("{\"__struct\":\"Rect\",\"x\":0,\"y\":0,\"width\":320,\"height\":0}"));
		// Dates travel as "__date" seconds since the Unix epoch, so one second after the epoch
		// becomes 1.
		Assert.Equal ("{\"__date\":1}", _Serializer._Serialize (DateTime.UnixEpoch.AddSeconds (1)));
		Assert.Equal (DateTime.UnixEpoch.AddSeconds (1), ((DateTime)_Serializer._Deserialize ("{\"__date\":1}")).ToUniversalTime ());
		// Order is kept, null becomes JSON null, and the enum member is written as its number,
		// which is 2 here.
		Assert.Equal ("[1,2.5,true,null,\"a\",2]", _Serializer._Serialize (new object[] { 1, 2.5f, true, null, "a", NSTextAlignment.Right }));
		// Parsing gives whole numbers as long and fractions as double. Objects become
		// Dictionary<object, object> and arrays become object[], even when empty.
		object[] parsed = (object[])_Serializer._Deserialize ("[1,2.5,{\"k\":[]}]");
		Assert.Equal (1L, parsed [0]);
		Assert.Equal (2.5, parsed [1]);
		Assert.Empty ((object[])((Dictionary<object, object>)parsed [2]) ["k"]);
		Assert.Equal (new NSRange (6, 5), _Serializer._Deserialize (_Serializer._Serialize (new NSRange (6, 5))));
		// The test expects a location of long.MaxValue to come back as uint.MaxValue.
		Assert.Equal (uint.MaxValue, ((NSRange)_Serializer._Deserialize ("{\"__struct\":\"NSRange\",\"location\":9223372036854775807,\"length\":0}")).location);
		// Text that is not JSON gives null rather than an exception.
		Assert.Null (_Serializer._Deserialize ("not json"));
		// An argument that is not a string, here an object[], is handed back as the same instance.
		Assert.Same (parsed, _Serializer._Deserialize (parsed));
	}

	[Fact]
	public void WrappersCrossAsReferences ()
	{
		NSError error = new NSError ();
		// A wrapper is written as its Uuid plus its class name, never as its contents.
		Assert.Equal ("{\"__ref\":\"" + error.Uuid + "\",\"__class\":\"NSError\"}", _Serializer._Serialize (error));
		Assert.Same (error, _Serializer._Deserialize (_Serializer._Serialize (error)));
		// A handle that has no C# wrapper yet becomes a new wrapper of the class named in
		// "__class".
		string image = Device.UP_NSObject_alloc_init ("UIImage");
		Assert.IsType<UIImage> (_Serializer._Deserialize ("{\"__ref\":\"" + image + "\",\"__class\":\"UIImage\"}"));
	}

	[Fact]
	public void ObjectCacheKeepsIdentityAndSkipsAbstractTypes ()
	{
		string handle = Device.UP_NSObject_alloc_init ("UIViewController");
		// Once a handle is cached, asking again, even for the base NSObject type, returns the same
		// instance.
		object first = _ObjectCache._Create (typeof(UIViewController), handle);
		Assert.Same (first, _ObjectCache._Create (typeof(NSObject), handle));
		// Asking for a more derived type than the cached one gives an object of exactly that
		// derived type.
		Assert.IsType<UINavigationController> (_ObjectCache._Create (typeof(UINavigationController), handle));
		Assert.Null (_ObjectCache._Create (typeof(UIPickerViewDataSource), handle));
		// Empty and null handles both give null.
		Assert.Null (_ObjectCache._Create (typeof(NSObject), ""));
		Assert.Null (_ObjectCache._Create (typeof(NSObject), null));
	}

	[Fact]
	public void CallbackWithNullArgsGivesNullObjects ()
	{
		UIImagePickerController picker = new UIImagePickerController ();
		// sender starts as the picker, so the null check proves the handler ran and overwrote it.
		object sender = picker;
		picker.DidCancel += (s, e) => sender = s;
		// The "picker" argument is null, so the event's sender is null.
		Device.Fire (picker.Delegate.Uuid, "imagePickerControllerDidCancel:", "{\"picker\":null}");
		Assert.Null (sender);
		// Even when the argument key is absent altogether, the call completes and Fire returns
		// null.
		Assert.Null (Device.Fire (picker.Delegate.Uuid, "imagePickerControllerDidCancel:", "{}"));
	}
}
