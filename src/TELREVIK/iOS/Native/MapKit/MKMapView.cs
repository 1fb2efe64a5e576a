/*
 * Wraps a native map view addressed by a Uuid string. Calls go out through the imported
 * UP_MKMapView functions, with objects passed as their Uuid and structs and arrays as _Serializer
 * strings; native handles that come back are turned into wrappers through _ObjectCache._Create.
 * Delegate callbacks come back through the nested _MKMapViewDelegate, which forwards each one to a
 * delegate field, wrapped in one of the EventArgs classes declared here. The viewHandler setter
 * creates that delegate object on first use and installs it as the native delegate when another
 * one is set. It then stores the handler that builds annotation views.
 */
#pragma warning disable 1591
#pragma warning disable 1572
#pragma warning disable 1573

using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using UnityEngine;
using TELREVIK.Core;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.CoreLocation;


namespace TELREVIK.iOS.Native.MapKit
{
	public partial class MKMapView : UIView
	{
		/// <summary>
		/// Returns the annotations as a serialized string, which the annotations getter
		/// deserializes.
		/// </summary>
		[DllImport ("__Internal")]
		protected static extern String UP_MKMapView_get_annotations(
			String objUuid);
		[DllImport ("__Internal")]
		protected static extern String UP_MKMapView_get_delegate(
			String objUuid);
		[DllImport ("__Internal")]
		protected static extern void UP_MKMapView_set_delegate(
			String objUuid, String value);
		[DllImport ("__Internal")]
		protected static extern void UP_MKMapView_addAnnotation_(
			String objUuid, String annotation);
		[DllImport ("__Internal")]
		protected static extern String UP_MKMapView_dequeueReusableAnnotationViewWithIdentifier_(
			String objUuid, String identifier);
		[DllImport ("__Internal")]
		protected static extern void UP_MKMapView_removeAnnotations_(
			String objUuid, String annotations);
		/// <summary>
		/// MarshalAs I1 passes animated as one byte instead of the four-byte BOOL that bool
		/// marshals to by default.
		/// </summary>
		[DllImport ("__Internal")]
		protected static extern void UP_MKMapView_setRegion_animated_(
			String objUuid, String region, [MarshalAs(UnmanagedType.I1)] bool animated);
		
		/// <summary>
		/// Touching _MapsInit._initialized forces the shared native maps setup to run before this
		/// type is used.
		/// </summary>
		static MKMapView ()
		{
			if (_MapsInit._initialized) {}
		}
		
	    /// <summary>
	    /// Created on the first viewHandler assignment and then kept for the life of this wrapper,
	    /// so later assignments reuse the same forwarding delegate.
	    /// </summary>
	    private _MKMapViewDelegate _Delegate;

	    /// <summary>
	    /// Each override checks its field and does nothing when that field is null; the two that
	    /// return a value, Renderer and View, return null in that case.
	    /// </summary>
	    internal class _MKMapViewDelegate : MKMapViewDelegate {
	        /// <summary>
	        /// These are plain internal delegate fields, not events, so any code in the assembly
	        /// can assign, combine or clear them directly. An EventHandler field invokes every
	        /// combined handler in order.
	        /// </summary>
	        internal EventHandler<CalloutAccessoryControlTappedEventArgs> _CalloutAccessoryControlTappedHandlers;
	        internal EventHandler<DidChangeDragStateEventArgs> _DidChangeDragStateHandlers;
	        internal EventHandler<DidAddAnnotationViewsEventArgs> _DidAddAnnotationViewsHandlers;
	        internal EventHandler<DidAddOverlayRenderersEventArgs> _DidAddOverlayRenderersHandlers;
	        internal EventHandler<DidChangeUserTrackingModeEventArgs> _DidChangeUserTrackingModeHandlers;
	        internal EventHandler<DidDeselectEventArgs> _DidDeselectHandlers;
	        internal EventHandler<DidFailToLocateUserEventArgs> _DidFailToLocateUserHandlers;
	        internal EventHandler<DidSelectEventArgs> _DidSelectHandlers;
	        internal EventHandler<DidUpdateEventArgs> _DidUpdateHandlers;
	        internal EventHandler<RegionDidChangeAnimatedEventArgs> _RegionDidChangeAnimatedHandlers;
	        internal EventHandler<RegionWillChangeAnimatedEventArgs> _RegionWillChangeAnimatedHandlers;
	        /// <summary>
	        /// These Func fields yield a value for native to use. viewHandler replaces _ViewHandler
	        /// with a plain assignment, so only one view builder is active at a time.
	        /// </summary>
	        internal Func<MKMapView, MKOverlay, MKOverlayRenderer> _RendererHandler;
	        internal Func<MKMapView, MKAnnotation, MKAnnotationView> _ViewHandler;
	        
	        internal EventHandler<DidFailLoadingEventArgs> _DidFailLoadingHandlers;
	        /// <summary>
	        /// These callbacks carry no data beyond the map view, so their handlers receive the
	        /// shared EventArgs.Empty instance.
	        /// </summary>
	        internal EventHandler<EventArgs> _DidFinishLoadingHandlers;
	        internal EventHandler<DidFinishRenderingEventArgs> _DidFinishRenderingHandlers;
	        internal EventHandler<EventArgs> _DidStopLocatingUserHandlers;
	        internal EventHandler<EventArgs> _WillStartLoadingHandlers;
	        internal EventHandler<EventArgs> _WillStartLocatingUserHandlers;
	        internal EventHandler<EventArgs> _WillStartRenderingHandlers;
	        
	        /// <summary>
	        /// The map view supplied by native becomes the sender, and each call puts the remaining
	        /// arguments into a new event args object.
	        /// </summary>
	        public override void CalloutAccessoryControlTapped (MKMapView mapView, MKAnnotationView view, UIControl control)
	        {
	            if (_CalloutAccessoryControlTappedHandlers != null)
	                _CalloutAccessoryControlTappedHandlers(mapView, new CalloutAccessoryControlTappedEventArgs(view, control));
	        }

	        public override void DidChangeDragState (MKMapView mapView, MKAnnotationView view, MKAnnotationViewDragState newState, MKAnnotationViewDragState oldState)
	        {
	            if (_DidChangeDragStateHandlers != null)
	                _DidChangeDragStateHandlers(mapView, new DidChangeDragStateEventArgs(view, newState, oldState));
	        }

	        /// <summary>
	        /// The views array is passed through untyped and uncopied, so handlers see the same
	        /// array the delegate received.
	        /// </summary>
	        public override void DidAddAnnotationViews (MKMapView mapView, object[] views)
	        {
	            if (_DidAddAnnotationViewsHandlers != null)
	                _DidAddAnnotationViewsHandlers(mapView, new DidAddAnnotationViewsEventArgs(views));
	        }

	        public override void DidAddOverlayRenderers (MKMapView mapView, object[] renderers)
	        {
	            if (_DidAddOverlayRenderersHandlers != null)
	                _DidAddOverlayRenderersHandlers(mapView, new DidAddOverlayRenderersEventArgs(renderers));
	        }

	        public override void DidChangeUserTrackingMode (MKMapView mapView, MKUserTrackingMode mode, bool animated)
	        {
	            if (_DidChangeUserTrackingModeHandlers != null)
	                _DidChangeUserTrackingModeHandlers(mapView, new DidChangeUserTrackingModeEventArgs(mode, animated));
	        }

	        public override void DidDeselect (MKMapView mapView, MKAnnotationView view)
	        {
	            if (_DidDeselectHandlers != null)
	                _DidDeselectHandlers(mapView, new DidDeselectEventArgs(view));
	        }

	        public override void DidFailToLocateUser (MKMapView mapView, NSError error)
	        {
	            if (_DidFailToLocateUserHandlers != null)
	                _DidFailToLocateUserHandlers(mapView, new DidFailToLocateUserEventArgs(error));
	        }

	        public override void DidSelect (MKMapView mapView, MKAnnotationView view)
	        {
	            if (_DidSelectHandlers != null)
	                _DidSelectHandlers(mapView, new DidSelectEventArgs(view));
	        }

	        public override void DidUpdate (MKMapView mapView, MKUserLocation userLocation)
	        {
	            if (_DidUpdateHandlers != null)
	                _DidUpdateHandlers(mapView, new DidUpdateEventArgs(userLocation));
	        }

	        public override void RegionDidChangeAnimated (MKMapView mapView, bool animated)
	        {
	            if (_RegionDidChangeAnimatedHandlers != null)
	                _RegionDidChangeAnimatedHandlers(mapView, new RegionDidChangeAnimatedEventArgs(animated));
	        }

	        public override void RegionWillChangeAnimated (MKMapView mapView, bool animated)
	        {
	            if (_RegionWillChangeAnimatedHandlers != null)
	                _RegionWillChangeAnimatedHandlers(mapView, new RegionWillChangeAnimatedEventArgs(animated));
	        }

	        public override MKOverlayRenderer Renderer (MKMapView mapView, MKOverlay overlay)
	        {
	            if (_RendererHandler != null)
	                return _RendererHandler(mapView, overlay);
	            return null;
	        }

	        /// <summary>
	        /// Null is returned both when no handler is set and when the handler itself returns
	        /// null.
	        /// </summary>
	        public override MKAnnotationView View (MKMapView mapView, MKAnnotation annotation)
	        {
	            if (_ViewHandler != null)
	                return _ViewHandler(mapView, annotation);
	            return null;
	        }
	        
	        /// <summary>
	        /// DidFailLoading wraps the NSError, while the other loading and rendering callbacks
	        /// below carry only a flag or nothing at all.
	        /// </summary>
	        public override void DidFailLoading (MKMapView mapView, NSError error)
	        {
	            if (_DidFailLoadingHandlers != null)
	                _DidFailLoadingHandlers(mapView, new DidFailLoadingEventArgs(error));
	        }

	        public override void DidFinishLoading (MKMapView mapView)
	        {
	            if (_DidFinishLoadingHandlers != null)
	                _DidFinishLoadingHandlers(mapView, EventArgs.Empty);
	        }

	        public override void DidFinishRendering (MKMapView mapView, bool fullyRendered)
	        {
	            if (_DidFinishRenderingHandlers != null)
	                _DidFinishRenderingHandlers(mapView, new DidFinishRenderingEventArgs(fullyRendered));
	        }

	        public override void DidStopLocatingUser (MKMapView mapView)
	        {
	            if (_DidStopLocatingUserHandlers != null)
	                _DidStopLocatingUserHandlers(mapView, EventArgs.Empty);
	        }

	        public override void WillStartLoading (MKMapView mapView)
	        {
	            if (_WillStartLoadingHandlers != null)
	                _WillStartLoadingHandlers(mapView, EventArgs.Empty);
	        }

	        public override void WillStartLocatingUser (MKMapView mapView)
	        {
	            if (_WillStartLocatingUserHandlers != null)
	                _WillStartLocatingUserHandlers(mapView, EventArgs.Empty);
	        }

	        public override void WillStartRendering (MKMapView mapView)
	        {
	            if (_WillStartRenderingHandlers != null)
	                _WillStartRenderingHandlers(mapView, EventArgs.Empty);
	        }
	    }
	        
	    /// <summary>
	    /// The event args classes expose their data as readonly fields assigned once in the
	    /// constructor. readonly stops a field from being reassigned, but it does not stop changes
	    /// to an array or object the field refers to.
	    /// </summary>
	    public class CalloutAccessoryControlTappedEventArgs : EventArgs {
	        public readonly MKAnnotationView view;
	        public readonly UIControl control;
	        
	        public CalloutAccessoryControlTappedEventArgs (MKAnnotationView view, UIControl control)
	        {
	            this.view = view;
	            this.control = control;
	        }
	    }
	        
	    public class DidChangeDragStateEventArgs : EventArgs {
	        public readonly MKAnnotationView view;
	        public readonly MKAnnotationViewDragState newState;
	        public readonly MKAnnotationViewDragState oldState;
	        
	        /// <summary>
	        /// newState and oldState keep the order in which native passed them, new first.
	        /// </summary>
	        public DidChangeDragStateEventArgs (MKAnnotationView view, MKAnnotationViewDragState newState, MKAnnotationViewDragState oldState)
	        {
	            this.view = view;
	            this.newState = newState;
	            this.oldState = oldState;
	        }
	    }
	        
	    public class DidAddAnnotationViewsEventArgs : EventArgs {
	        public readonly object[] views;
	        
	        public DidAddAnnotationViewsEventArgs (object[] views)
	        {
	            this.views = views;
	        }
	    }
	        
	    public class DidAddOverlayRenderersEventArgs : EventArgs {
	        public readonly object[] renderers;
	        
	        public DidAddOverlayRenderersEventArgs (object[] renderers)
	        {
	            this.renderers = renderers;
	        }
	    }
	        
	    public class DidChangeUserTrackingModeEventArgs : EventArgs {
	        public readonly MKUserTrackingMode mode;
	        public readonly bool animated;
	        
	        public DidChangeUserTrackingModeEventArgs (MKUserTrackingMode mode, bool animated)
	        {
	            this.mode = mode;
	            this.animated = animated;
	        }
	    }
	        
	    public class DidDeselectEventArgs : EventArgs {
	        public readonly MKAnnotationView view;
	        
	        public DidDeselectEventArgs (MKAnnotationView view)
	        {
	            this.view = view;
	        }
	    }
	        
	    public class DidFailToLocateUserEventArgs : EventArgs {
	        public readonly NSError error;
	        
	        public DidFailToLocateUserEventArgs (NSError error)
	        {
	            this.error = error;
	        }
	    }
	        
	    public class DidSelectEventArgs : EventArgs {
	        public readonly MKAnnotationView view;
	        
	        public DidSelectEventArgs (MKAnnotationView view)
	        {
	            this.view = view;
	        }
	    }
	        
	    public class DidUpdateEventArgs : EventArgs {
	        public readonly MKUserLocation userLocation;
	        
	        public DidUpdateEventArgs (MKUserLocation userLocation)
	        {
	            this.userLocation = userLocation;
	        }
	    }
	        
	    public class RegionDidChangeAnimatedEventArgs : EventArgs {
	        public readonly bool animated;
	        
	        public RegionDidChangeAnimatedEventArgs (bool animated)
	        {
	            this.animated = animated;
	        }
	    }
	        
	    public class RegionWillChangeAnimatedEventArgs : EventArgs {
	        public readonly bool animated;
	        
	        public RegionWillChangeAnimatedEventArgs (bool animated)
	        {
	            this.animated = animated;
	        }
	    }
	        
	    public class DidFailLoadingEventArgs : EventArgs {
	        public readonly NSError error;
	        
	        public DidFailLoadingEventArgs (NSError error)
	        {
	            this.error = error;
	        }
	    }
	        
	    public class DidFinishRenderingEventArgs : EventArgs {
	        public readonly bool fullyRendered;
	        
	        public DidFinishRenderingEventArgs (bool fullyRendered)
	        {
	            this.fullyRendered = fullyRendered;
	        }
	    }
	    
		/// <summary>
		/// Allocates through the UIView native initializer with the class name MKMapView and the
		/// serialized frame. A null or empty uuid leaves _uuid null instead of calling _Init.
		/// </summary>
		public MKMapView(Rect frame) : base(_newHelper) {
			String uuid = Native.UIKit.UIView.UP_UIView_alloc_initWithFrame_("MKMapView", _Serializer._Serialize(frame));
			if (uuid != null && uuid.Length > 0)
				_Init("MKMapView", uuid);
			else
				_uuid = null;
		}

	    public Func<MKMapView, MKAnnotation, MKAnnotationView> viewHandler { set {
	        // _Delegate is created lazily, so a map view that never sets viewHandler has no
	        // forwarding delegate.
	        if (_Delegate == null) _Delegate = new _MKMapViewDelegate();
	        // The Delegate getter asks native each time. Whenever it returns something other than
	        // _Delegate, _Delegate is installed, replacing any delegate set through Delegate by
	        // other code.
	        if (Delegate != _Delegate) Delegate = _Delegate;
	        // Assigning null leaves _Delegate installed, and View then returns null.
	        _Delegate._ViewHandler = value;
	    } }
	    
        /// <summary>
        /// The as cast yields null when the deserialized value is not an object array.
        /// </summary>
        public virtual object[] annotations { get {
            return _Serializer._Deserialize (UP_MKMapView_get_annotations(Uuid)) as object[];
        } }
        /// <summary>
        /// Unlike the cached _Delegate, this getter asks native on every read and wraps the
        /// returned handle through _ObjectCache; the setter sends null as an empty string.
        /// </summary>
        public virtual MKMapViewDelegate Delegate { get {
            var handle = UP_MKMapView_get_delegate(Uuid);
            return _ObjectCache._Create (typeof(MKMapViewDelegate), handle) as MKMapViewDelegate;
        } set {
            UP_MKMapView_set_delegate(Uuid, 
                value != null ? value.Uuid : "");
        } }
		/// <summary>
		/// A null annotation is sent as an empty string.
		/// </summary>
		public virtual void AddAnnotation(MKAnnotation annotation)
        {
            UP_MKMapView_addAnnotation_(Uuid, 
                annotation != null ? annotation.Uuid : "");
        }
		/// <summary>
		/// The handle from native is wrapped as an MKAnnotationView, and the as cast gives null if
		/// _ObjectCache returns anything else.
		/// </summary>
		public virtual MKAnnotationView DequeueReusableAnnotationView(string identifier)
        {
            var handle = UP_MKMapView_dequeueReusableAnnotationViewWithIdentifier_(Uuid, identifier);
            return _ObjectCache._Create (typeof(MKAnnotationView), handle) as MKAnnotationView;
        }
		/// <summary>
		/// The whole array is sent as a single serialized string rather than one call per
		/// annotation.
		/// </summary>
		public virtual void RemoveAnnotations(object[] annotations)
        {
            UP_MKMapView_removeAnnotations_(Uuid, 
                _Serializer._Serialize (annotations));
        }
		/// <summary>
		/// The region struct, center and span together, is serialized as one value, and animated
		/// goes over as a single byte through the I1 marshalling.
		/// </summary>
		public virtual void SetRegion(MKCoordinateRegion region, bool animated)
        {
            UP_MKMapView_setRegion_animated_(Uuid, 
                _Serializer._Serialize (region), 
                animated);
        }
	}
}
