/*
 * Turns the map view's delegate callbacks into C# events plus a renderer callback. Every add, and
 * the rendererHandler setter, goes through _Adapter. It makes one _MKMapViewDelegate on first use
 * and re-installs it as the map's Delegate whenever Delegate holds something else. Handlers live
 * in fields of that adapter. Remove accessors touch only an adapter that already exists and never
 * reinstall it.
 */
using System;

namespace TELREVIK.iOS.Native.MapKit
{
	public partial class MKMapView
	{
		/// <summary>
		/// The shared adapter, made on first use and set as the map's delegate, as viewHandler
		/// does. Removing a handler before any add does nothing.
		/// </summary>
		private _MKMapViewDelegate _Adapter() {
			// Made once per map view and reused, so handlers added earlier stay in the same
			// adapter across later adds.
			if (_Delegate == null) _Delegate = new _MKMapViewDelegate();
			// Delegate is compared, not set just once: if other code assigned another delegate,
			// the next add or rendererHandler set puts the adapter back, and its kept handlers
			// work again. A remove does not do this, so it only edits the adapter's lists.
			if (Delegate != _Delegate) Delegate = _Delegate;
			return _Delegate;
		}

		/// <summary>
		/// One Func, not an event: setting it replaces any earlier renderer handler, so only the
		/// last value set is kept.
		/// </summary>
		public Func<MKMapView, MKOverlay, MKOverlayRenderer> rendererHandler { set { _Adapter()._RendererHandler = value; } }

		/// <summary>
		/// Adding the same handler twice puts it in the list twice, so it runs twice per callback;
		/// one remove takes out one copy.
		/// </summary>
		public event EventHandler<CalloutAccessoryControlTappedEventArgs> CalloutAccessoryControlTapped { add { _Adapter()._CalloutAccessoryControlTappedHandlers += value; } remove { if (_Delegate != null) _Delegate._CalloutAccessoryControlTappedHandlers -= value; } }
		public event EventHandler<DidChangeDragStateEventArgs> DidChangeDragState { add { _Adapter()._DidChangeDragStateHandlers += value; } remove { if (_Delegate != null) _Delegate._DidChangeDragStateHandlers -= value; } }
		public event EventHandler<DidAddAnnotationViewsEventArgs> DidAddAnnotationViews { add { _Adapter()._DidAddAnnotationViewsHandlers += value; } remove { if (_Delegate != null) _Delegate._DidAddAnnotationViewsHandlers -= value; } }
		public event EventHandler<DidAddOverlayRenderersEventArgs> DidAddOverlayRenderers { add { _Adapter()._DidAddOverlayRenderersHandlers += value; } remove { if (_Delegate != null) _Delegate._DidAddOverlayRenderersHandlers -= value; } }
		public event EventHandler<DidChangeUserTrackingModeEventArgs> DidChangeUserTrackingMode { add { _Adapter()._DidChangeUserTrackingModeHandlers += value; } remove { if (_Delegate != null) _Delegate._DidChangeUserTrackingModeHandlers -= value; } }
		public event EventHandler<DidDeselectEventArgs> DidDeselect { add { _Adapter()._DidDeselectHandlers += value; } remove { if (_Delegate != null) _Delegate._DidDeselectHandlers -= value; } }
		public event EventHandler<DidFailToLocateUserEventArgs> DidFailToLocateUser { add { _Adapter()._DidFailToLocateUserHandlers += value; } remove { if (_Delegate != null) _Delegate._DidFailToLocateUserHandlers -= value; } }
		public event EventHandler<DidSelectEventArgs> DidSelect { add { _Adapter()._DidSelectHandlers += value; } remove { if (_Delegate != null) _Delegate._DidSelectHandlers -= value; } }
		public event EventHandler<DidUpdateEventArgs> DidUpdate { add { _Adapter()._DidUpdateHandlers += value; } remove { if (_Delegate != null) _Delegate._DidUpdateHandlers -= value; } }
		public event EventHandler<RegionDidChangeAnimatedEventArgs> RegionDidChangeAnimated { add { _Adapter()._RegionDidChangeAnimatedHandlers += value; } remove { if (_Delegate != null) _Delegate._RegionDidChangeAnimatedHandlers -= value; } }
		public event EventHandler<RegionWillChangeAnimatedEventArgs> RegionWillChangeAnimated { add { _Adapter()._RegionWillChangeAnimatedHandlers += value; } remove { if (_Delegate != null) _Delegate._RegionWillChangeAnimatedHandlers -= value; } }
		public event EventHandler<DidFailLoadingEventArgs> DidFailLoading { add { _Adapter()._DidFailLoadingHandlers += value; } remove { if (_Delegate != null) _Delegate._DidFailLoadingHandlers -= value; } }
		/// <summary>
		/// Plain EventArgs: handlers get nothing beyond the sender.
		/// </summary>
		public event EventHandler<EventArgs> DidFinishLoading { add { _Adapter()._DidFinishLoadingHandlers += value; } remove { if (_Delegate != null) _Delegate._DidFinishLoadingHandlers -= value; } }
		public event EventHandler<DidFinishRenderingEventArgs> DidFinishRendering { add { _Adapter()._DidFinishRenderingHandlers += value; } remove { if (_Delegate != null) _Delegate._DidFinishRenderingHandlers -= value; } }
		public event EventHandler<EventArgs> DidStopLocatingUser { add { _Adapter()._DidStopLocatingUserHandlers += value; } remove { if (_Delegate != null) _Delegate._DidStopLocatingUserHandlers -= value; } }
		public event EventHandler<EventArgs> WillStartLoading { add { _Adapter()._WillStartLoadingHandlers += value; } remove { if (_Delegate != null) _Delegate._WillStartLoadingHandlers -= value; } }
		public event EventHandler<EventArgs> WillStartLocatingUser { add { _Adapter()._WillStartLocatingUserHandlers += value; } remove { if (_Delegate != null) _Delegate._WillStartLocatingUserHandlers -= value; } }
		public event EventHandler<EventArgs> WillStartRendering { add { _Adapter()._WillStartRenderingHandlers += value; } remove { if (_Delegate != null) _Delegate._WillStartRenderingHandlers -= value; } }
	}
}
