/*
 * Connects native map-view delegate events to overridable C# methods on this class. When the
 * instance initializes, _InitImplementedMethods finds which virtual methods a subclass overrides.
 * For each one, it keeps a delegate in a _ref field and registers it through a write-only
 * property, which sends the instance Uuid and a callback-cache key to native code. It then reports
 * the matching selector names in one call. When native code raises an event, a static callback
 * gets the stored delegate and an argument dictionary, rebuilds managed wrappers from string
 * identifiers and invokes the delegate. Void events are queued onto the main thread; the two
 * value-returning events run inline and return their serialized result.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.MapKit;
using TELREVIK.iOS.Native.UIKit;
using System.Collections.Generic;

namespace TELREVIK.iOS.Native.MapKit
{
	/// <summary>
	/// Each native event takes the same path: native call, then the static _value_callback, then
	/// the delegate in the matching _ref field, then the overriding virtual method.
	/// </summary>
	public class MKMapViewDelegate : _IosBaseDelegate
	{
		/// <summary>
		/// Only _InitImplementedMethods assigns the _ref fields, and only for methods a subclass
		/// overrides, so a field left null means that event was never registered. Holding the
		/// delegate here keeps it tied to this instance for as long as the object lives.
		/// </summary>
		private Action<MKMapView, MKAnnotationView, UIControl> _mapView_annotationView_calloutAccessoryControlTapped__handler_ref;
		private Action<MKMapView, MKAnnotationView, MKAnnotationViewDragState, MKAnnotationViewDragState> _mapView_annotationView_didChangeDragState_fromOldState__handler_ref;
		private Action<MKMapView, object[]> _mapView_didAddAnnotationViews__handler_ref;
		private Action<MKMapView, object[]> _mapView_didAddOverlayRenderers__handler_ref;
		private Action<MKMapView, MKUserTrackingMode, bool> _mapView_didChangeUserTrackingMode_animated__handler_ref;
		private Action<MKMapView, MKAnnotationView> _mapView_didDeselectAnnotationView__handler_ref;
		private Action<MKMapView, NSError> _mapView_didFailToLocateUserWithError__handler_ref;
		private Action<MKMapView, MKAnnotationView> _mapView_didSelectAnnotationView__handler_ref;
		private Action<MKMapView, MKUserLocation> _mapView_didUpdateUserLocation__handler_ref;
		private Action<MKMapView, bool> _mapView_regionDidChangeAnimated__handler_ref;
		private Action<MKMapView, bool> _mapView_regionWillChangeAnimated__handler_ref;
		/// <summary>
		/// These two fields are the only Func handlers, because the native side needs a value back:
		/// a renderer for an overlay, or a view for an annotation.
		/// </summary>
		private Func<MKMapView, MKOverlay, MKOverlayRenderer> _mapView_rendererForOverlay__handler_ref;
		private Func<MKMapView, MKAnnotation, MKAnnotationView> _mapView_viewForAnnotation__handler_ref;
		private Action<MKMapView, NSError> _mapViewDidFailLoadingMap_withError__handler_ref;
		private Action<MKMapView> _mapViewDidFinishLoadingMap__handler_ref;
		private Action<MKMapView, bool> _mapViewDidFinishRenderingMap_fullyRendered__handler_ref;
		private Action<MKMapView> _mapViewDidStopLocatingUser__handler_ref;
		private Action<MKMapView> _mapViewWillStartLoadingMap__handler_ref;
		private Action<MKMapView> _mapViewWillStartLocatingUser__handler_ref;
		private Action<MKMapView> _mapViewWillStartRenderingMap__handler_ref;

		/// <summary>
		/// "__Internal" binds these imports to native code linked into the app itself. Every setter
		/// passes the instance Uuid plus a string: empty when the handler is null, otherwise the
		/// key returned by _CallbackCache._Add.
		/// </summary>
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_annotationView_calloutAccessoryControlTapped__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_annotationView_didChangeDragState_fromOldState__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_didAddAnnotationViews__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_didAddOverlayRenderers__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_didChangeUserTrackingMode_animated__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_didDeselectAnnotationView__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_didFailToLocateUserWithError__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_didSelectAnnotationView__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_didUpdateUserLocation__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_regionDidChangeAnimated__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_regionWillChangeAnimated__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_rendererForOverlay__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapView_viewForAnnotation__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapViewDidFailLoadingMap_withError__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapViewDidFinishLoadingMap__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapViewDidFinishRenderingMap_fullyRendered__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapViewDidStopLocatingUser__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapViewWillStartLoadingMap__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapViewWillStartLocatingUser__handler(string objUuid, string value);
		[DllImport("__Internal")] protected static extern void UP_MKMapViewDelegate_set__mapViewWillStartRenderingMap__handler(string objUuid, string value);

		/// <summary>
		/// Reading _MapsInit._initialized makes that type's static initialization run before this
		/// type is first used. The empty if body exists only so the read happens.
		/// </summary>
		static MKMapViewDelegate()
		{
			if (_MapsInit._initialized) {}
		}

		/// <summary>
		/// Every static _value_callback follows the same shape: cast the generic delegate back to
		/// its exact type, pull each argument from the dictionary by its native parameter name,
		/// then invoke. The work here is queued with RunOnMainThread, and null is returned whether
		/// or not the handler has run yet, so the native caller never receives a value from this
		/// event.
		/// </summary>
		private static object _set__mapView_annotationView_calloutAccessoryControlTapped__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, MKAnnotationView, UIControl>;
				// Object arguments arrive as string identifiers that _ObjectCache._Create turns
				// into wrappers of the given type. If an entry is not a string, "as string" passes
				// null to _Create.
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @view = _ObjectCache._Create(typeof(MKAnnotationView), args["view"] as string) as MKAnnotationView;
				var @control = _ObjectCache._Create(typeof(UIControl), args["control"] as string) as UIControl;
				_callback(@mapView, @view, @control);
			});
			return null;
		}
		
		
		/// <summary>
		/// This property is write-only, so the _ref field is the only place that can read the
		/// handler back. A null value sends an empty string to native code. Any other value is
		/// paired in _CallbackCache with the static callback and this instance, and the resulting
		/// key is sent.
		/// </summary>
		private Action<MKMapView, MKAnnotationView, UIControl> _mapView_annotationView_calloutAccessoryControlTapped__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_annotationView_calloutAccessoryControlTapped__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_annotationView_calloutAccessoryControlTapped__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// newState comes before oldState both in the dictionary lookups and in the delegate call,
		/// which matches the order of parameters in DidChangeDragState.
		/// </summary>
		private static object _set__mapView_annotationView_didChangeDragState_fromOldState__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, MKAnnotationView, MKAnnotationViewDragState, MKAnnotationViewDragState>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @view = _ObjectCache._Create(typeof(MKAnnotationView), args["view"] as string) as MKAnnotationView;
				// Enum.ToObject turns the raw numeric value into the enum without validating it,
				// so a number outside the declared members still becomes an
				// MKAnnotationViewDragState value.
				var @newState = (MKAnnotationViewDragState) Enum.ToObject(typeof(MKAnnotationViewDragState), args["newState"]);
				var @oldState = (MKAnnotationViewDragState) Enum.ToObject(typeof(MKAnnotationViewDragState), args["oldState"]);
				_callback(@mapView, @view, @newState, @oldState);
			});
			return null;
		}
		
		
		private Action<MKMapView, MKAnnotationView, MKAnnotationViewDragState, MKAnnotationViewDragState> _mapView_annotationView_didChangeDragState_fromOldState__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_annotationView_didChangeDragState_fromOldState__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_annotationView_didChangeDragState_fromOldState__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Collection arguments are not identifiers. They go through _Serializer._Deserialize, and
		/// the handler receives an untyped object array instead of typed annotation views.
		/// </summary>
		private static object _set__mapView_didAddAnnotationViews__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, object[]>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				// If the deserialized value is not an object array, "as object[]" gives null, and
				// the handler is still called with that null.
				var @views = _Serializer._Deserialize(args["views"]) as object[];
				_callback(@mapView, @views);
			});
			return null;
		}
		
		
		private Action<MKMapView, object[]> _mapView_didAddAnnotationViews__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_didAddAnnotationViews__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_didAddAnnotationViews__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Works like the annotation-views callback, reading the "renderers" entry instead.
		/// </summary>
		private static object _set__mapView_didAddOverlayRenderers__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, object[]>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @renderers = _Serializer._Deserialize(args["renderers"]) as object[];
				_callback(@mapView, @renderers);
			});
			return null;
		}
		
		
		private Action<MKMapView, object[]> _mapView_didAddOverlayRenderers__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_didAddOverlayRenderers__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_didAddOverlayRenderers__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Carries an enum and a bool together. Each is converted from the raw dictionary value
		/// before the main-thread invocation.
		/// </summary>
		private static object _set__mapView_didChangeUserTrackingMode_animated__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, MKUserTrackingMode, bool>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @mode = (MKUserTrackingMode) Enum.ToObject(typeof(MKUserTrackingMode), args["mode"]);
				// Convert.ChangeType accepts a bool, a number (0 becomes false, any other value
				// true) or a string such as "True". A null entry throws, because bool is a value
				// type.
				var @animated = (bool) Convert.ChangeType(args["animated"], typeof(bool));
				_callback(@mapView, @mode, @animated);
			});
			return null;
		}
		
		
		private Action<MKMapView, MKUserTrackingMode, bool> _mapView_didChangeUserTrackingMode_animated__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_didChangeUserTrackingMode_animated__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_didChangeUserTrackingMode_animated__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Deselect and select (below) share one signature, and the two callbacks differ only in
		/// which delegate type the cached entry holds.
		/// </summary>
		private static object _set__mapView_didDeselectAnnotationView__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, MKAnnotationView>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @view = _ObjectCache._Create(typeof(MKAnnotationView), args["view"] as string) as MKAnnotationView;
				_callback(@mapView, @view);
			});
			return null;
		}
		
		
		private Action<MKMapView, MKAnnotationView> _mapView_didDeselectAnnotationView__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_didDeselectAnnotationView__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_didDeselectAnnotationView__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// The error is rebuilt as an NSError wrapper from its identifier, in the same way as the
		/// map view.
		/// </summary>
		private static object _set__mapView_didFailToLocateUserWithError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, NSError>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
				_callback(@mapView, @error);
			});
			return null;
		}
		
		
		private Action<MKMapView, NSError> _mapView_didFailToLocateUserWithError__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_didFailToLocateUserWithError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_didFailToLocateUserWithError__handler_value_callback, value, this));
			}
		}

		private static object _set__mapView_didSelectAnnotationView__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, MKAnnotationView>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @view = _ObjectCache._Create(typeof(MKAnnotationView), args["view"] as string) as MKAnnotationView;
				_callback(@mapView, @view);
			});
			return null;
		}
		
		
		private Action<MKMapView, MKAnnotationView> _mapView_didSelectAnnotationView__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_didSelectAnnotationView__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_didSelectAnnotationView__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// The user location arrives as an identifier and is wrapped as MKUserLocation before the
		/// handler runs.
		/// </summary>
		private static object _set__mapView_didUpdateUserLocation__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, MKUserLocation>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @userLocation = _ObjectCache._Create(typeof(MKUserLocation), args["userLocation"] as string) as MKUserLocation;
				_callback(@mapView, @userLocation);
			});
			return null;
		}
		
		
		private Action<MKMapView, MKUserLocation> _mapView_didUpdateUserLocation__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_didUpdateUserLocation__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_didUpdateUserLocation__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// The will-change callback below is identical apart from its native event. Both read only
		/// the "animated" flag.
		/// </summary>
		private static object _set__mapView_regionDidChangeAnimated__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, bool>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @animated = (bool) Convert.ChangeType(args["animated"], typeof(bool));
				_callback(@mapView, @animated);
			});
			return null;
		}
		
		
		private Action<MKMapView, bool> _mapView_regionDidChangeAnimated__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_regionDidChangeAnimated__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_regionDidChangeAnimated__handler_value_callback, value, this));
			}
		}

		private static object _set__mapView_regionWillChangeAnimated__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, bool>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @animated = (bool) Convert.ChangeType(args["animated"], typeof(bool));
				_callback(@mapView, @animated);
			});
			return null;
		}
		
		
		private Action<MKMapView, bool> _mapView_regionWillChangeAnimated__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_regionWillChangeAnimated__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_regionWillChangeAnimated__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Runs inline rather than through RunOnMainThread, because the handler's result has to go
		/// back to the native caller. For example, the default Renderer returns null, so the value
		/// returned here is _Serializer._Serialize(null).
		/// </summary>
		private static object _set__mapView_rendererForOverlay__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as Func<MKMapView, MKOverlay, MKOverlayRenderer>;
			var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
			var @overlay = _ObjectCache._Create(typeof(MKOverlay), args["overlay"] as string) as MKOverlay;
			return _Serializer._Serialize(_callback(@mapView, @overlay));
		}
		
		
		private Func<MKMapView, MKOverlay, MKOverlayRenderer> _mapView_rendererForOverlay__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_rendererForOverlay__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_rendererForOverlay__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Same synchronous pattern as the overlay callback. Whatever View returns is serialized
		/// and returned at once, and any exception thrown by the override propagates out of this
		/// callback.
		/// </summary>
		private static object _set__mapView_viewForAnnotation__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as Func<MKMapView, MKAnnotation, MKAnnotationView>;
			var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
			var @annotation = _ObjectCache._Create(typeof(MKAnnotation), args["annotation"] as string) as MKAnnotation;
			return _Serializer._Serialize(_callback(@mapView, @annotation));
		}
		
		
		private Func<MKMapView, MKAnnotation, MKAnnotationView> _mapView_viewForAnnotation__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapView_viewForAnnotation__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapView_viewForAnnotation__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Reports a map-loading failure through the same two-argument shape as the locate-user
		/// failure, with a separate native setter and delegate field.
		/// </summary>
		private static object _set__mapViewDidFailLoadingMap_withError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, NSError>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
				_callback(@mapView, @error);
			});
			return null;
		}
		
		
		private Action<MKMapView, NSError> _mapViewDidFailLoadingMap_withError__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapViewDidFailLoadingMap_withError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapViewDidFailLoadingMap_withError__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// The single-argument callbacks (finish loading, stop locating, start loading, start
		/// locating, start rendering) each rebuild only the map view and pass it on.
		/// </summary>
		private static object _set__mapViewDidFinishLoadingMap__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				_callback(@mapView);
			});
			return null;
		}
		
		
		private Action<MKMapView> _mapViewDidFinishLoadingMap__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapViewDidFinishLoadingMap__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapViewDidFinishLoadingMap__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// The fullyRendered flag is converted with the same ChangeType rules as "animated".
		/// </summary>
		private static object _set__mapViewDidFinishRenderingMap_fullyRendered__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView, bool>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				var @fullyRendered = (bool) Convert.ChangeType(args["fullyRendered"], typeof(bool));
				_callback(@mapView, @fullyRendered);
			});
			return null;
		}
		
		
		private Action<MKMapView, bool> _mapViewDidFinishRenderingMap_fullyRendered__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapViewDidFinishRenderingMap_fullyRendered__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapViewDidFinishRenderingMap_fullyRendered__handler_value_callback, value, this));
			}
		}

		private static object _set__mapViewDidStopLocatingUser__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				_callback(@mapView);
			});
			return null;
		}
		
		
		private Action<MKMapView> _mapViewDidStopLocatingUser__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapViewDidStopLocatingUser__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapViewDidStopLocatingUser__handler_value_callback, value, this));
			}
		}

		private static object _set__mapViewWillStartLoadingMap__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				_callback(@mapView);
			});
			return null;
		}
		
		
		private Action<MKMapView> _mapViewWillStartLoadingMap__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapViewWillStartLoadingMap__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapViewWillStartLoadingMap__handler_value_callback, value, this));
			}
		}

		private static object _set__mapViewWillStartLocatingUser__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				_callback(@mapView);
			});
			return null;
		}
		
		
		private Action<MKMapView> _mapViewWillStartLocatingUser__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapViewWillStartLocatingUser__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapViewWillStartLocatingUser__handler_value_callback, value, this));
			}
		}

		private static object _set__mapViewWillStartRenderingMap__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as Action<MKMapView>;
				var @mapView = _ObjectCache._Create(typeof(MKMapView), args["mapView"] as string) as MKMapView;
				_callback(@mapView);
			});
			return null;
		}
		
		
		private Action<MKMapView> _mapViewWillStartRenderingMap__handler
		{
			set {
				UP_MKMapViewDelegate_set__mapViewWillStartRenderingMap__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__mapViewWillStartRenderingMap__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// The base constructor receives the native class name "UP_MKMapViewDelegate". The Uuid
		/// used by every setter and by the add_optionals call comes from the base class.
		/// </summary>
		public MKMapViewDelegate() : base(_IosBaseClass._newHelper, "UP_MKMapViewDelegate") {}

		/// <summary>
		/// Finds overrides without reflection over names. A delegate built from a virtual method on
		/// this object binds to the most-derived override, and Method.DeclaringType names the class
		/// that declared that override. For example, if a subclass overrides only DidSelect, that
		/// check yields the subclass (not equal to t), so DidSelect is registered and
		/// "mapView:didSelectAnnotationView:" is added. DidDeselect still yields MKMapViewDelegate,
		/// so it is skipped. A class deriving from that subclass inherits the override and is
		/// registered the same way.
		/// </summary>
		protected override void _InitImplementedMethods()
		{
			// The base initialization runs first, before any handler of this type is registered.
			base._InitImplementedMethods();
			
			var t = typeof(MKMapViewDelegate);
			// Holds Objective-C selector strings that must match the native protocol method names
			// exactly, colons included. One entry is added per overridden method.
			var sels = new List<string>();
			
			if (new Action<MKMapView, MKAnnotationView, UIControl>(CalloutAccessoryControlTapped).Method.DeclaringType != t) {
				// The delegate is stored in the _ref field before being assigned to the property,
				// so the instance that is kept and the one placed in the callback cache are the
				// same object.
				_mapView_annotationView_calloutAccessoryControlTapped__handler_ref = CalloutAccessoryControlTapped;
				_mapView_annotationView_calloutAccessoryControlTapped__handler = _mapView_annotationView_calloutAccessoryControlTapped__handler_ref;
				sels.Add ("mapView:annotationView:calloutAccessoryControlTapped:");
			}
			// The four-argument signature keeps new state before old state, matching the selector
			// "didChangeDragState:fromOldState:".
			if (new Action<MKMapView, MKAnnotationView, MKAnnotationViewDragState, MKAnnotationViewDragState>(DidChangeDragState).Method.DeclaringType != t) {
				_mapView_annotationView_didChangeDragState_fromOldState__handler_ref = DidChangeDragState;
				_mapView_annotationView_didChangeDragState_fromOldState__handler = _mapView_annotationView_didChangeDragState_fromOldState__handler_ref;
				sels.Add ("mapView:annotationView:didChangeDragState:fromOldState:");
			}
			if (new Action<MKMapView, object[]>(DidAddAnnotationViews).Method.DeclaringType != t) {
				_mapView_didAddAnnotationViews__handler_ref = DidAddAnnotationViews;
				_mapView_didAddAnnotationViews__handler = _mapView_didAddAnnotationViews__handler_ref;
				sels.Add ("mapView:didAddAnnotationViews:");
			}
			if (new Action<MKMapView, object[]>(DidAddOverlayRenderers).Method.DeclaringType != t) {
				_mapView_didAddOverlayRenderers__handler_ref = DidAddOverlayRenderers;
				_mapView_didAddOverlayRenderers__handler = _mapView_didAddOverlayRenderers__handler_ref;
				sels.Add ("mapView:didAddOverlayRenderers:");
			}
			if (new Action<MKMapView, MKUserTrackingMode, bool>(DidChangeUserTrackingMode).Method.DeclaringType != t) {
				_mapView_didChangeUserTrackingMode_animated__handler_ref = DidChangeUserTrackingMode;
				_mapView_didChangeUserTrackingMode_animated__handler = _mapView_didChangeUserTrackingMode_animated__handler_ref;
				sels.Add ("mapView:didChangeUserTrackingMode:animated:");
			}
			if (new Action<MKMapView, MKAnnotationView>(DidDeselect).Method.DeclaringType != t) {
				_mapView_didDeselectAnnotationView__handler_ref = DidDeselect;
				_mapView_didDeselectAnnotationView__handler = _mapView_didDeselectAnnotationView__handler_ref;
				sels.Add ("mapView:didDeselectAnnotationView:");
			}
			if (new Action<MKMapView, NSError>(DidFailToLocateUser).Method.DeclaringType != t) {
				_mapView_didFailToLocateUserWithError__handler_ref = DidFailToLocateUser;
				_mapView_didFailToLocateUserWithError__handler = _mapView_didFailToLocateUserWithError__handler_ref;
				sels.Add ("mapView:didFailToLocateUserWithError:");
			}
			if (new Action<MKMapView, MKAnnotationView>(DidSelect).Method.DeclaringType != t) {
				_mapView_didSelectAnnotationView__handler_ref = DidSelect;
				_mapView_didSelectAnnotationView__handler = _mapView_didSelectAnnotationView__handler_ref;
				sels.Add ("mapView:didSelectAnnotationView:");
			}
			if (new Action<MKMapView, MKUserLocation>(DidUpdate).Method.DeclaringType != t) {
				_mapView_didUpdateUserLocation__handler_ref = DidUpdate;
				_mapView_didUpdateUserLocation__handler = _mapView_didUpdateUserLocation__handler_ref;
				sels.Add ("mapView:didUpdateUserLocation:");
			}
			if (new Action<MKMapView, bool>(RegionDidChangeAnimated).Method.DeclaringType != t) {
				_mapView_regionDidChangeAnimated__handler_ref = RegionDidChangeAnimated;
				_mapView_regionDidChangeAnimated__handler = _mapView_regionDidChangeAnimated__handler_ref;
				sels.Add ("mapView:regionDidChangeAnimated:");
			}
			if (new Action<MKMapView, bool>(RegionWillChangeAnimated).Method.DeclaringType != t) {
				_mapView_regionWillChangeAnimated__handler_ref = RegionWillChangeAnimated;
				_mapView_regionWillChangeAnimated__handler = _mapView_regionWillChangeAnimated__handler_ref;
				sels.Add ("mapView:regionWillChangeAnimated:");
			}
			// For the Func-based overrides, the default methods return null. When a method is not
			// overridden, no handler or selector is registered, rather than a handler that returns
			// null.
			if (new Func<MKMapView, MKOverlay, MKOverlayRenderer>(Renderer).Method.DeclaringType != t) {
				_mapView_rendererForOverlay__handler_ref = Renderer;
				_mapView_rendererForOverlay__handler = _mapView_rendererForOverlay__handler_ref;
				sels.Add ("mapView:rendererForOverlay:");
			}
			if (new Func<MKMapView, MKAnnotation, MKAnnotationView>(View).Method.DeclaringType != t) {
				_mapView_viewForAnnotation__handler_ref = View;
				_mapView_viewForAnnotation__handler = _mapView_viewForAnnotation__handler_ref;
				sels.Add ("mapView:viewForAnnotation:");
			}
			if (new Action<MKMapView, NSError>(DidFailLoading).Method.DeclaringType != t) {
				_mapViewDidFailLoadingMap_withError__handler_ref = DidFailLoading;
				_mapViewDidFailLoadingMap_withError__handler = _mapViewDidFailLoadingMap_withError__handler_ref;
				sels.Add ("mapViewDidFailLoadingMap:withError:");
			}
			if (new Action<MKMapView>(DidFinishLoading).Method.DeclaringType != t) {
				_mapViewDidFinishLoadingMap__handler_ref = DidFinishLoading;
				_mapViewDidFinishLoadingMap__handler = _mapViewDidFinishLoadingMap__handler_ref;
				sels.Add ("mapViewDidFinishLoadingMap:");
			}
			if (new Action<MKMapView, bool>(DidFinishRendering).Method.DeclaringType != t) {
				_mapViewDidFinishRenderingMap_fullyRendered__handler_ref = DidFinishRendering;
				_mapViewDidFinishRenderingMap_fullyRendered__handler = _mapViewDidFinishRenderingMap_fullyRendered__handler_ref;
				sels.Add ("mapViewDidFinishRenderingMap:fullyRendered:");
			}
			if (new Action<MKMapView>(DidStopLocatingUser).Method.DeclaringType != t) {
				_mapViewDidStopLocatingUser__handler_ref = DidStopLocatingUser;
				_mapViewDidStopLocatingUser__handler = _mapViewDidStopLocatingUser__handler_ref;
				sels.Add ("mapViewDidStopLocatingUser:");
			}
			if (new Action<MKMapView>(WillStartLoading).Method.DeclaringType != t) {
				_mapViewWillStartLoadingMap__handler_ref = WillStartLoading;
				_mapViewWillStartLoadingMap__handler = _mapViewWillStartLoadingMap__handler_ref;
				sels.Add ("mapViewWillStartLoadingMap:");
			}
			if (new Action<MKMapView>(WillStartLocatingUser).Method.DeclaringType != t) {
				_mapViewWillStartLocatingUser__handler_ref = WillStartLocatingUser;
				_mapViewWillStartLocatingUser__handler = _mapViewWillStartLocatingUser__handler_ref;
				sels.Add ("mapViewWillStartLocatingUser:");
			}
			if (new Action<MKMapView>(WillStartRendering).Method.DeclaringType != t) {
				_mapViewWillStartRenderingMap__handler_ref = WillStartRendering;
				_mapViewWillStartRenderingMap__handler = _mapViewWillStartRenderingMap__handler_ref;
				sels.Add ("mapViewWillStartRenderingMap:");
			}
			
			// Native code is told about optional methods only when at least one exists. An
			// instance with no overrides makes no add_optionals call, and the whole list is
			// serialized and sent in one call.
			if (sels.Count > 0) {
				_IosBaseDelegate.UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(sels));
			}
		}

		/// <summary>
		/// These defaults do nothing. A subclass receives an event only by overriding the matching
		/// method, and that is checked once in _InitImplementedMethods, so the set of registered
		/// events is fixed when the instance initializes.
		/// </summary>
		public virtual void CalloutAccessoryControlTapped(MKMapView mapView, MKAnnotationView view, UIControl control) {}
		public virtual void DidChangeDragState(MKMapView mapView, MKAnnotationView view, MKAnnotationViewDragState newState, MKAnnotationViewDragState oldState) {}
		/// <summary>
		/// Views arrive as a deserialized object array, so an override must cast each element
		/// itself.
		/// </summary>
		public virtual void DidAddAnnotationViews(MKMapView mapView, object[] views) {}
		public virtual void DidAddOverlayRenderers(MKMapView mapView, object[] renderers) {}
		public virtual void DidChangeUserTrackingMode(MKMapView mapView, MKUserTrackingMode mode, bool animated) {}
		public virtual void DidDeselect(MKMapView mapView, MKAnnotationView view) {}
		public virtual void DidFailToLocateUser(MKMapView mapView, NSError error) {}
		/// <summary>
		/// DidSelect and DidDeselect have the same parameters, and only the method overridden
		/// decides which selector is registered.
		/// </summary>
		public virtual void DidSelect(MKMapView mapView, MKAnnotationView view) {}
		public virtual void DidUpdate(MKMapView mapView, MKUserLocation userLocation) {}
		public virtual void RegionDidChangeAnimated(MKMapView mapView, bool animated) {}
		public virtual void RegionWillChangeAnimated(MKMapView mapView, bool animated) {}
		/// <summary>
		/// Runs synchronously on whatever thread the native call arrives on. The returned renderer
		/// is serialized and sent back, and null is sent when an override returns nothing.
		/// </summary>
		public virtual MKOverlayRenderer Renderer(MKMapView mapView, MKOverlay overlay) { return null; }
		/// <summary>
		/// Like Renderer, this runs synchronously, and its return value is serialized for the
		/// native caller.
		/// </summary>
		public virtual MKAnnotationView View(MKMapView mapView, MKAnnotation annotation) { return null; }
		public virtual void DidFailLoading(MKMapView mapView, NSError error) {}
		public virtual void DidFinishLoading(MKMapView mapView) {}
		/// <summary>
		/// fullyRendered is whatever bool the native event supplied, after ChangeType conversion.
		/// </summary>
		public virtual void DidFinishRendering(MKMapView mapView, bool fullyRendered) {}
		public virtual void DidStopLocatingUser(MKMapView mapView) {}
		public virtual void WillStartLoading(MKMapView mapView) {}
		public virtual void WillStartLocatingUser(MKMapView mapView) {}
		/// <summary>
		/// The last of the single-argument notifications. Like all void overrides here, it is
		/// invoked through RunOnMainThread.
		/// </summary>
		public virtual void WillStartRendering(MKMapView mapView) {}
	}
}
