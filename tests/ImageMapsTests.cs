/*
 * Exercises the CoreImage, CoreGraphics and MapKit bindings against Device, which the constructor
 * starts. Test pictures are one-pixel-high CGImages made from Color32 values. They pass through
 * CIFilters by key-value and are rendered back to pixels via CIContext, CGImage and Texture2D.
 * Face detection answers come from JSON seeded under faces, keyed by the image's Uuid. Map tests
 * drive MKMapView through its view and renderer handlers and its events; Device.Fire delivers
 * delegate selectors with JSON arguments built by Args.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.CoreImage;
using TELREVIK.iOS.Native.CoreLocation;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.MapKit;
using TELREVIK.iOS.Native.OpenGLES;
using TELREVIK.iOS.Native.UIKit;
using UnityEngine;
using Xunit;

public class ImageMapsTests
{
	/// <summary>
	/// Reads a key of a native object straight through the internal library and returns its
	/// serialized form, so a test can see what the native side holds for a managed annotation.
	/// </summary>
	[DllImport ("__Internal")]
	static extern string UP_NSObject_valueForKey_ (string handle, string key);

	/// <summary>
	/// Red relies on the unset green and blue bytes being zero.
	/// </summary>
	static readonly Color32 White = new Color32 { r = 255, g = 255, b = 255, a = 255 }, Red = new Color32 { r = 255, a = 255 };

	public ImageMapsTests ()
	{
		Device.Start ();
	}

	/// <summary>
	/// Width equals the number of colours given; height is always 1.
	/// </summary>
	static CGImage Picture (params Color32[] row)
	{
		return CGImage.FromPixels32 (row, row.Length, 1);
	}

	/// <summary>
	/// Renders the whole extent with a default context and returns the pixels in row order.
	/// </summary>
	static Color32[] Render (CIImage image)
	{
		return CIContext.Context (null).CreateCGImage (image, image.Extent ()).ToTexture2D ().GetPixels32 ();
	}

	static MKCoordinateRegion Region (double lat, double lon, double span)
	{
		return new MKCoordinateRegion { center = new CLLocationCoordinate2D (lat, lon), span = new MKCoordinateSpan { latitudeDelta = span, longitudeDelta = span } };
	}

	/// <summary>
	/// An annotation whose coordinate, title and subtitle (sub plus the name) come from its own
	/// fields, so a test can check all three on the native side.
	/// </summary>
	class Place : MKAnnotation
	{
		public CLLocationCoordinate2D at;
		public string name;
		public override CLLocationCoordinate2D coordinate { get { return at; } }
		public override string title { get { return name; } }
		public override string subtitle { get { return "sub " + name; } }
	}

	[Fact]
	public void CIImageComesFromATextureACGImageAndAUIImageWithExtentAndAutoAdjustment ()
	{
		Texture2D tex = new Texture2D (2, 1);
		tex.SetPixels32 (new[] { White, White });
		CIImage fromTexture = CIImage.FromTexture2D (tex);
		Assert.Equal (new Rect { width = 2, height = 1 }, fromTexture.Extent ());
		Assert.Equal (new Rect { width = 3, height = 1 }, new CIImage (Picture (Red, Red, Red)).Extent ());
		// A bare native UIImage sized by key-value; the CIImage extent follows its width and
		// height.
		UIImage photo = (UIImage)_ObjectCache._Create (typeof(UIImage), Device.UP_NSObject_alloc_init ("UIImage"));
		photo.SetValueForKey (4, "width");
		photo.SetValueForKey (3, "height");
		Assert.Equal (new Rect { width = 4, height = 3 }, new CIImage (photo).Extent ());
		// A grey image lacks all colour: enhancing lifts vibrance fully; turned off, no filter.
		CIFilter vibrance = (CIFilter)Assert.Single (fromTexture.AutoAdjustmentFilters (new Dictionary<object, object> ()));
		Assert.Equal (((object)"CIVibrance", (object)1L), (vibrance.ValueForKey ("name"), vibrance.ValueForKey ("inputAmount")));
		// With enhancement turned off, no filters are suggested at all.
		Assert.Empty (fromTexture.AutoAdjustmentFilters (new Dictionary<object, object> { { CIImage.kCIImageAutoAdjustEnhance, false } }));
		// A null texture gives a null image rather than an empty one.
		Assert.Null (CIImage.FromTexture2D (null));
	}

	[Fact]
	public void NamedFilterTakesInputsAndGivesItsOutputByKeyValue ()
	{
		CIFilter mono = CIFilter.Filter ("CIColorMonochrome");
		mono.SetValueForKey (new CIImage (Picture (White, Red)), "inputImage");
		mono.SetValueForKey (CIColor.Color (0f, 1f, 0f, 1f), "inputColor");
		// Half intensity moves each pixel halfway toward its green tint, so white becomes
		// 128,255,128 and red becomes 128,27,0.
		mono.SetValueForKey (0.5, "inputIntensity");
		Assert.Equal (0.5, mono.ValueForKey ("inputIntensity"));
		CIImage output = (CIImage)mono.ValueForKey ("outputImage");
		Assert.Equal (new[] { new Color32 { r = 128, g = 255, b = 128, a = 255 }, new Color32 { r = 128, g = 27, a = 255 } }, Render (output));
		// An unknown filter name gives null, and a filter with no input image gives an empty
		// extent.
		Assert.Null (CIFilter.Filter ("CINoSuchFilter"));
		Assert.Equal (new Rect (), ((CIImage)CIFilter.Filter ("CIColorInvert").ValueForKey ("outputImage")).Extent ());
	}

	[Fact]
	public void ColorFromColor32TakesItsBytesAsZeroToOne ()
	{
		CIFilter mono = CIFilter.Filter ("CIColorMonochrome");
		mono.SetValueForKey (new CIImage (Picture (White)), "inputImage");
		// The bytes become 0 to 1 values, so tinting a white pixel returns the same 128,64,0.
		mono.SetValueForKey (CIColor.FromColor32 (new Color32 { r = 128, g = 64, b = 0, a = 255 }), "inputColor");
		Assert.Equal (new[] { new Color32 { r = 128, g = 64, b = 0, a = 255 } }, Render ((CIImage)mono.ValueForKey ("outputImage")));
	}

	[Fact]
	public void ContextsRenderAnImageToACGImageAndATexture ()
	{
		CIFilter invert = CIFilter.Filter ("CIColorInvert");
		invert.SetValueForKey (new CIImage (Picture (White, Red, White)), "inputImage");
		CIImage image = (CIImage)invert.ValueForKey ("outputImage");
		// The rect starts at x 1 and is 5 wide, but the image is only 3 wide, so the result is
		// clipped to 2 by 1.
		CGImage part = CIContext.Context (new Dictionary<object, object> ()).CreateCGImage (image, new Rect { x = 1, width = 5, height = 1 });
		Assert.Equal ((2u, 1u), (part.GetWidth (), part.GetHeight ()));
		// An ES2 GL context renders the same way: inverting turns white to black and red to cyan.
		CIContext gl = CIContext.Context (new EAGLContext (EAGLRenderingAPI.S2), null);
		Texture2D tex = gl.CreateCGImage (image, image.Extent ()).ToTexture2D ();
		Assert.Equal (new[] { new Color32 { a = 255 }, new Color32 { g = 255, b = 255, a = 255 }, new Color32 { a = 255 } }, tex.GetPixels32 ());
	}

	[Fact]
	public void RenderingNeedsAnImageInsideTheRectAndARealEAGLContext ()
	{
		CIContext context = CIContext.Context (null);
		CIImage image = new CIImage (Picture (Red));
		// A rect wholly outside the image gives null, and so does a null image.
		Assert.Null (context.CreateCGImage (image, new Rect { x = 1, width = 1, height = 1 }));
		Assert.Null (context.CreateCGImage (null, image.Extent ()));
		// API value 7 yields a nil EAGLContext, and no CIContext can be made on it.
		EAGLContext bad = new EAGLContext ((EAGLRenderingAPI)7);
		Assert.True (bad.IsNil);
		Assert.Null (CIContext.Context (bad, null));
		Assert.True (new CIImage ((CGImage)null).IsNil);
	}

	[Fact]
	public void FaceDetectorReportsTheFacesOfTheImage ()
	{
		CGImage picture = Picture (White, White);
		// The detector answers from this seed, matched by the picture's Uuid.
		Device.Stub_seed ("faces", "{\"" + picture.Uuid + "\":[{\"bounds\":{\"x\":1,\"y\":2,\"width\":30,\"height\":40},\"leftEyePosition\":{\"x\":10,\"y\":30}," +
			"\"rightEyePosition\":{\"x\":20,\"y\":30},\"mouthPosition\":{\"x\":15,\"y\":10},\"faceAngle\":12.5,\"smile\":true,\"leftEyeClosed\":true}]}");
		CIDetector detector = CIDetector.DetectorOfType ("CIDetectorTypeFace", CIContext.Context (null), null);
		CIFaceFeature face = (CIFaceFeature)Assert.Single (detector.FeaturesInImage (new CIImage (picture), null));
		Assert.Equal (new Rect { x = 1, y = 2, width = 30, height = 40 }, face.bounds);
		// The base feature type reports the same bounds.
		Assert.Equal (face.bounds, ((CIFeature)face).bounds);
		Assert.True (face.hasLeftEyePosition && face.hasRightEyePosition && face.hasMouthPosition && face.hasFaceAngle);
		Assert.Equal ((new Vector2 (10, 30), new Vector2 (20, 30), new Vector2 (15, 10), 12.5f), (face.leftEyePosition, face.rightEyePosition, face.mouthPosition, face.faceAngle));
	}

	[Fact]
	public void SmileBlinkAndTrackingAreReportedOnlyWhenAskedFor ()
	{
		CGImage picture = Picture (White);
		Device.Stub_seed ("faces", "{\"" + picture.Uuid + "\":[{\"bounds\":{\"x\":0,\"y\":0,\"width\":1,\"height\":1},\"smile\":true,\"rightEyeClosed\":true,\"trackingID\":7}]}");
		CIImage image = new CIImage (picture);
		// Without options, smile, closed eyes and tracking are not reported even though they are
		// seeded. Positions absent from the seed read as zero vectors.
		CIFaceFeature plain = (CIFaceFeature)CIDetector.DetectorOfType ("CIDetectorTypeFace", null, null).FeaturesInImage (image, null) [0];
		Assert.False (plain.hasSmile || plain.rightEyeClosed || plain.hasTrackingID || plain.hasLeftEyePosition || plain.hasFaceAngle);
		Assert.Equal (new Vector2 (), plain.leftEyePosition);
		CIDetector tracker = CIDetector.DetectorOfType ("CIDetectorTypeFace", null, new Dictionary<object, object> { { "CIDetectorTracking", true } });
		Dictionary<object, object> ask = new Dictionary<object, object> { { "CIDetectorSmile", true }, { "CIDetectorEyeBlink", true } };
		// The first call starts tracking; the second reports the seeded ID with a frame count of
		// 2.
		tracker.FeaturesInImage (image, ask);
		CIFaceFeature tracked = (CIFaceFeature)tracker.FeaturesInImage (image, ask) [0];
		Assert.True (tracked.hasSmile && tracked.rightEyeClosed && !tracked.leftEyeClosed && tracked.hasTrackingID);
		Assert.Equal ((7, 2), (tracked.trackingID, tracked.trackingFrameCount));
		// An image with no seeded faces gives an empty list, and an unsupported detector type
		// gives null.
		Assert.Empty (CIDetector.DetectorOfType ("CIDetectorTypeFace", null, null).FeaturesInImage (new CIImage (Picture (Red)), null));
		Assert.Null (CIDetector.DetectorOfType ("CIDetectorTypeQRCode", null, null));
	}

	[Fact]
	public void MapViewIsMadeWithAFrameAndKeepsItsRegion ()
	{
		Rect frame = new Rect { x = 0, y = 20, width = 320, height = 460 };
		MKMapView map = new MKMapView (frame);
		Assert.Equal (frame, map.ValueForKey ("frame"));
		map.SetRegion (Region (48.1, 17.1, 0.5), true);
		Assert.Equal (Region (48.1, 17.1, 0.5), map.ValueForKey ("region"));
	}

	[Fact]
	public void AnnotationsAreAnsweredToTheMapAndTheirViewsReused ()
	{
		MKMapView map = new MKMapView (new Rect ());
		UIImage pin = (UIImage)_ObjectCache._Create (typeof(UIImage), Device.UP_NSObject_alloc_init ("UIImage"));
		List<MKAnnotationView> views = new List<MKAnnotationView> ();
		// Reuses a dequeued pin view when there is one, otherwise makes a new one, and records
		// every view it hands out.
		map.viewHandler = (m, a) => {
			MKAnnotationView view = m.DequeueReusableAnnotationView ("pin") ?? new MKAnnotationView (a, "pin");
			view.annotation = a;
			view.canShowCallout = true;
			view.image = pin;
			views.Add (view);
			return view;
		};
		Place home = new Place { at = new CLLocationCoordinate2D (48.1, 17.1), name = "Home" }, work = new Place { name = "Work" };
		map.AddAnnotation (home);
		Assert.Same (home, Assert.Single (map.annotations));
		Assert.Equal (("\"Home\"", "\"sub Home\""), (UP_NSObject_valueForKey_ (home.Uuid, "title"), UP_NSObject_valueForKey_ (home.Uuid, "subtitle")));
		Assert.Equal (home.at, _Serializer._Deserialize (UP_NSObject_valueForKey_ (home.Uuid, "coordinate")));
		// Removing home frees its view, so adding work dequeues and reuses it; both entries are
		// the same view, now pointing at work.
		map.RemoveAnnotations (new object[] { home });
		map.AddAnnotation (work);
		Assert.Same (work, Assert.Single (map.annotations));
		Assert.Same (views [0], views [1]);
		Assert.Equal (((object)true, (object)pin, (object)work), (views [0].ValueForKey ("canShowCallout"), views [0].ValueForKey ("image"), views [0].ValueForKey ("annotation")));
	}

	[Fact]
	public void OnlyAnnotationsInsideTheRegionGetViewsAndOnlyRemovedOnesFreeTheirView ()
	{
		MKMapView map = new MKMapView (new Rect ());
		// A region centred on 0,0 with span 2 contains near but not far, so only near gets a view
		// at first.
		map.SetRegion (Region (0, 0, 2), false);
		List<MKAnnotationView> views = new List<MKAnnotationView> ();
		map.viewHandler = (m, a) => {
			views.Add (new MKAnnotationView (a, a.title));
			return views [views.Count - 1];
		};
		Place near = new Place { at = new CLLocationCoordinate2D (0.5, -0.5), name = "near" }, far = new Place { at = new CLLocationCoordinate2D (10, 10), name = "far" };
		map.AddAnnotation (near);
		map.AddAnnotation (far);
		Assert.Single (views);
		// Near's view is still in use, so nothing can be dequeued yet.
		Assert.Null (map.DequeueReusableAnnotationView ("near"));
		// Moving the region onto far makes the map ask for far's view.
		map.SetRegion (Region (10, 10, 2), false);
		Assert.Equal (2, views.Count);
		map.RemoveAnnotations (new object[] { near });
		Assert.Same (far, Assert.Single (map.annotations));
		// Only removing near frees its view, and it can be dequeued once.
		Assert.Same (views [0], map.DequeueReusableAnnotationView ("near"));
		Assert.Null (map.DequeueReusableAnnotationView ("near"));
	}

	/// <summary>
	/// Builds the JSON for a delegate call: the map's Uuid plus, when key is given, one more entry.
	/// </summary>
	static string Args (MKMapView map, string key = null, object value = null)
	{
		Dictionary<string, object> args = new Dictionary<string, object> { { "mapView", map.Uuid } };
		if (key != null)
			args [key] = value;
		return _Serializer._Serialize (args);
	}

	[Fact]
	public void MapEventsReachTheMapsHandlers ()
	{
		MKMapView map = new MKMapView (new Rect ());
		List<string> seen = new List<string> ();
		map.RegionWillChangeAnimated += (s, e) => seen.Add ("will " + e.animated);
		map.RegionDidChangeAnimated += (s, e) => seen.Add ("did " + e.animated);
		map.WillStartLoading += (s, e) => seen.Add ("loading");
		map.DidFinishLoading += (s, e) => seen.Add ("loaded");
		map.WillStartRendering += (s, e) => seen.Add ("rendering");
		map.DidFinishRendering += (s, e) => seen.Add ("rendered " + e.fullyRendered);
		map.DidAddAnnotationViews += (s, e) => seen.Add ("views " + e.views.Length);
		// Adding an annotation and then changing the region animated raises these events in the
		// asserted order.
		map.AddAnnotation (new Place ());
		map.SetRegion (Region (1, 1, 1), true);
		Assert.Equal (new[] { "views 1", "will True", "did True", "loading", "loaded", "rendering", "rendered True" }, seen);
		// From outside the device: the user's taps and drags, and the location hardware.
		seen.Clear ();
		// Events are fired at the map's own delegate object, and the annotation view is referenced
		// by its Uuid.
		string handle = map.Delegate.Uuid, view = new MKAnnotationView (null, "pin").Uuid;
		map.DidSelect += (s, e) => seen.Add ("select " + (e.view.Uuid == view));
		map.DidDeselect += (s, e) => seen.Add ("deselect " + (e.view.Uuid == view));
		map.CalloutAccessoryControlTapped += (s, e) => seen.Add ("tapped " + (e.control != null));
		map.DidChangeDragState += (s, e) => seen.Add ("drag " + e.oldState + ">" + e.newState);
		map.DidChangeUserTrackingMode += (s, e) => seen.Add ("tracking " + e.mode);
		map.WillStartLocatingUser += (s, e) => seen.Add ("locating");
		map.DidUpdate += (s, e) => seen.Add ("located " + (e.userLocation != null));
		map.DidFailToLocateUser += (s, e) => seen.Add ("lost " + e.error.Code ());
		map.DidStopLocatingUser += (s, e) => seen.Add ("stopped");
		map.DidFailLoading += (s, e) => seen.Add ("failed");
		map.DidAddOverlayRenderers += (s, e) => seen.Add ("renderers " + e.renderers.Length);
		Device.Fire (handle, "mapView:didSelectAnnotationView:", Args (map, "view", view));
		Device.Fire (handle, "mapView:didDeselectAnnotationView:", Args (map, "view", view));
		// Written by hand because these calls need more than the single extra key Args allows.
		// Drag states 1 and 2 read as Starting and Dragging, and mode 1 as Follow.
		Device.Fire (handle, "mapView:annotationView:calloutAccessoryControlTapped:", "{\"mapView\":\"" + map.Uuid + "\",\"view\":\"" + view + "\",\"control\":\"" + Device.UP_NSObject_alloc_init ("UIControl") + "\"}");
		Device.Fire (handle, "mapView:annotationView:didChangeDragState:fromOldState:", "{\"mapView\":\"" + map.Uuid + "\",\"view\":\"" + view + "\",\"newState\":2,\"oldState\":1}");
		Device.Fire (handle, "mapView:didChangeUserTrackingMode:animated:", "{\"mapView\":\"" + map.Uuid + "\",\"mode\":1,\"animated\":false}");
		Device.Fire (handle, "mapViewWillStartLocatingUser:", Args (map));
		Device.Fire (handle, "mapView:didUpdateUserLocation:", Args (map, "userLocation", Device.UP_NSObject_alloc_init ("MKUserLocation")));
		NSError error = new NSError ();
		error.SetValueForKey (1, "code");
		Device.Fire (handle, "mapView:didFailToLocateUserWithError:", Args (map, "error", error.Uuid));
		Device.Fire (handle, "mapViewDidStopLocatingUser:", Args (map));
		Device.Fire (handle, "mapViewDidFailLoadingMap:withError:", Args (map, "error", error.Uuid));
		Device.Fire (handle, "mapView:didAddOverlayRenderers:", Args (map, "renderers", new object[0]));
		Assert.Equal (new[] { "select True", "deselect True", "tapped True", "drag Starting>Dragging", "tracking Follow", "locating", "located True", "lost 1", "stopped", "failed", "renderers 0" }, seen);
		MKOverlayRenderer renderer = (MKOverlayRenderer)_ObjectCache._Create (typeof(MKOverlayRenderer), Device.UP_NSObject_alloc_init ("MKOverlayRenderer"));
		// The renderer handler answers rendererForOverlay, and Fire's reply carries the renderer's
		// Uuid.
		map.rendererHandler = (m, overlay) => overlay != null ? renderer : null;
		Assert.Contains (renderer.Uuid, Device.Fire (handle, "mapView:rendererForOverlay:", Args (map, "overlay", Device.UP_NSObject_alloc_init ("MKOverlay"))));
	}

	/// <summary>
	/// Overrides three delegate calls. Its view method records the title and returns null.
	/// </summary>
	class Watcher : MKMapViewDelegate
	{
		public List<string> seen = new List<string> ();
		public override void RegionDidChangeAnimated (MKMapView mapView, bool animated) { seen.Add ("did " + animated); }
		public override void DidSelect (MKMapView mapView, MKAnnotationView view) { seen.Add ("select"); }
		public override MKAnnotationView View (MKMapView mapView, MKAnnotation annotation) { seen.Add ("view " + annotation.title); return null; }
	}

	[Fact]
	public void UsersDelegateSubclassHearsOnlyWhatItOverrides ()
	{
		MKMapView map = new MKMapView (new Rect ());
		Watcher watcher = new Watcher ();
		// The map now calls the watcher. Only its overrides record anything, so the fired deselect
		// adds nothing.
		map.Delegate = watcher;
		Assert.Same (watcher, map.Delegate);
		map.AddAnnotation (new Place { name = "Home" });
		map.SetRegion (Region (0, 0, 1), false);
		Device.Fire (watcher.Uuid, "mapView:didSelectAnnotationView:", Args (map, "view", null));
		Device.Fire (watcher.Uuid, "mapView:didDeselectAnnotationView:", Args (map, "view", null));
		Assert.Equal (new[] { "view Home", "did False", "select" }, watcher.seen);
	}

	[Fact]
	public void MapKitStructsCompareHashAndPrintByValue ()
	{
		MKMapPoint a = new MKMapPoint { x = 1, y = 2 }, b = new MKMapPoint { x = 1, y = 2 };
		// Equality is by field value. Comparing with a string is false even when the text matches
		// ToString.
		Assert.True (a.Equals (b) && a.GetHashCode () == b.GetHashCode ());
		Assert.False (a.Equals (new MKMapPoint { x = 2, y = 1 }) || a.Equals ("(x:1, y:2)"));
		Assert.Equal ("(x:1, y:2)", a.ToString ());
		// Two NaN fields compare equal through Equals, unlike double's == operator.
		Assert.Equal (new MKMapPoint { x = double.NaN }, new MKMapPoint { x = double.NaN });
		MKMapRect rect = new MKMapRect { origin = a, size = new MKMapSize { width = 3, height = 4 } };
		Assert.Equal ("(origin:(x:1, y:2), size:(width:3, height:4))", rect.ToString ());
		Assert.Equal (rect.GetHashCode (), new MKMapRect { origin = b, size = new MKMapSize { width = 3, height = 4 } }.GetHashCode ());
		// Regions compare by centre and span, so a change of span makes them differ.
		Assert.Equal (Region (1, 2, 3), Region (1, 2, 3));
		Assert.NotEqual (Region (1, 2, 3), Region (1, 2, 4));
		Assert.Equal ("(center:(latitude:1, longitude:2), span:(latitudeDelta:3, longitudeDelta:3))", Region (1, 2, 3).ToString ());
	}
}
