/*
 * Wraps a native annotation object, addressed by the base class's Uuid, so a managed subclass can
 * supply its coordinate, title and subtitle and receive coordinate changes. The base members
 * return defaults or do nothing. _InitImplementedMethods uses reflection to find the members a
 * subclass overrides and stores a closure for each in a *_ref field. Each closure is then assigned
 * to a private write-only property, which registers it with _CallbackCache and passes the returned
 * id to a native setter. The overridden names are finally reported together through
 * UP_ProtocolBase_add_optionals.
 */
#pragma warning disable 1591
#pragma warning disable 1572
#pragma warning disable 1573

using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using UnityEngine;
using System.Collections.Generic;
using TELREVIK.Core;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.CoreLocation;


namespace TELREVIK.iOS.Native.MapKit
{
	public class MKAnnotation : _IosBaseDelegate
	{
		// Protocol methods:
		private Func<CLLocationCoordinate2D> _get_coordinate_handler_ref;
		/// <summary>
		/// These are set only for overridden members, and they keep on this instance each delegate
		/// that was registered with _CallbackCache.
		/// </summary>
		private Func<String> _get_subtitle_handler_ref;
		private Func<String> _get_title_handler_ref;
		private Action<CLLocationCoordinate2D> _setCoordinate__handler_ref;
		
		[DllImport ("__Internal")]
		protected static extern void UP_MKAnnotation_set__get_coordinate_handler(
			String objUuid, String value);
		[DllImport ("__Internal")]
		protected static extern void UP_MKAnnotation_set__get_subtitle_handler(
			String objUuid, String value);
		[DllImport ("__Internal")]
		protected static extern void UP_MKAnnotation_set__get_title_handler(
			String objUuid, String value);
		[DllImport ("__Internal")]
		protected static extern void UP_MKAnnotation_set__setCoordinate__handler(
			String objUuid, String value);
		
		/// <summary>
		/// Reading _MapsInit._initialized touches a static member, so _MapsInit's static
		/// constructor runs before this type is first used; the empty if body exists only for that
		/// access.
		/// </summary>
		static MKAnnotation ()
		{
			if (_MapsInit._initialized) {}
		}
		
		public MKAnnotation() : base(_newHelper, "UP_MKAnnotation") {}
		
		// Protocol properties:
		public virtual CLLocationCoordinate2D coordinate { get {
			return new CLLocationCoordinate2D(); } }
		private Func<CLLocationCoordinate2D> _get_coordinate_handler {
			set {
				// A null value sends an empty string instead of a cache id. Otherwise
				// _CallbackCache._Add stores the wrapper with the delegate and this object, and
				// the id it returns is sent.
				UP_MKAnnotation_set__get_coordinate_handler(Uuid, value != null ? 
					_CallbackCache._Add ((Delegate realObject, Dictionary<String, object> _args) => {
						var _cb = realObject as Func<CLLocationCoordinate2D>;
						// realObject is the delegate stored with this wrapper; getters take no
						// arguments, so _args is unused and the result goes back serialized.
						return _Serializer._Serialize (_cb());
					}, 
					value, this) : "");
			}
		}
		public virtual String subtitle { get { return null; } }
		private Func<String> _get_subtitle_handler {
			set {
				UP_MKAnnotation_set__get_subtitle_handler(Uuid, value != null ? 
					_CallbackCache._Add ((Delegate realObject, Dictionary<String, object> _args) => {
						var _cb = realObject as Func<String>;
						return _Serializer._Serialize (_cb());
					}, 
					value, this) : "");
			}
		}
		public virtual String title { get { return null; } }
		private Func<String> _get_title_handler {
			set {
				UP_MKAnnotation_set__get_title_handler(Uuid, value != null ? 
					_CallbackCache._Add ((Delegate realObject, Dictionary<String, object> _args) => {
						var _cb = realObject as Func<String>;
						return _Serializer._Serialize (_cb());
					}, 
					value, this) : "");
			}
		}
		private Action<CLLocationCoordinate2D> _setCoordinate__handler {
			set {
				UP_MKAnnotation_set__setCoordinate__handler(Uuid, value != null ? 
					_CallbackCache._Add ((Delegate realObject, Dictionary<String, object> _args) => {
						// The setter callback returns null to native at once and defers its work
						// to the main thread, where it reads the newCoordinate entry from _args,
						// deserializes it and calls the delegate.
						CoreXT.RunOnMainThread(() => {
							var _cb = realObject as Action<CLLocationCoordinate2D>;
							var newCoordinate = (CLLocationCoordinate2D) _Serializer._Deserialize (_args["newCoordinate"]);
							_cb(newCoordinate);
						});
						return null;
					}, 
					value, this) : "");
			}
		}
		
		// Internal methods:
		protected override void _InitImplementedMethods ()
		{
			base._InitImplementedMethods();
			var baseType = typeof(MKAnnotation);
			var optionals = new List<String>();
			// A getter whose declaring type is not MKAnnotation was overridden. For a subclass
			// that overrides only title, just the third branch runs and optionals ends up holding
			// the single entry title.
			if (GetType().GetProperty("coordinate").GetGetMethod().DeclaringType != baseType) {
				_get_coordinate_handler_ref = () => {
					return coordinate;
				};
				_get_coordinate_handler = _get_coordinate_handler_ref;
				optionals.Add("coordinate");
			}
			if (GetType().GetProperty("subtitle").GetGetMethod().DeclaringType != baseType) {
				_get_subtitle_handler_ref = () => {
					return subtitle;
				};
				_get_subtitle_handler = _get_subtitle_handler_ref;
				optionals.Add("subtitle");
			}
			if (GetType().GetProperty("title").GetGetMethod().DeclaringType != baseType) {
				_get_title_handler_ref = () => {
					return title;
				};
				_get_title_handler = _get_title_handler_ref;
				optionals.Add("title");
			}
			// A delegate made from a virtual method binds to the most derived override, so its
			// Method.DeclaringType differs from MKAnnotation only when a subclass overrides
			// SetCoordinate; the added name keeps the selector's trailing colon.
			if (new Action<CLLocationCoordinate2D>(SetCoordinate).Method.DeclaringType != baseType) {
				_setCoordinate__handler_ref = this.SetCoordinate;
				_setCoordinate__handler = _setCoordinate__handler_ref;
				optionals.Add("setCoordinate:");
			}
			if (optionals.Count > 0)
				UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(optionals));
		}
		
		
		// Wrapper methods:
		public virtual void SetCoordinate(CLLocationCoordinate2D newCoordinate)
		{
		}
	}
}
