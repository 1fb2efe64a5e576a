/*
 * Wraps a native annotation view that is addressed by a Uuid string. The constructor asks native
 * to allocate and initialize the view for an annotation and a reuse identifier, and it initializes
 * the wrapper only when a non-empty uuid comes back. The properties are write-only: each forwards
 * its value to native and sends a null object as an empty string.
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
	public class MKAnnotationView : UIView
	{
		public const String MKAnnotationCalloutInfoDidChangeNotification = "MKAnnotationCalloutInfoDidChangeNotification";
		
		[DllImport ("__Internal")]
		protected static extern void UP_MKAnnotationView_set_annotation(
			String objUuid, String value);
		[DllImport ("__Internal")]
		protected static extern void UP_MKAnnotationView_set_canShowCallout(
			String objUuid, [MarshalAs(UnmanagedType.I1)] bool value);
		[DllImport ("__Internal")]
		protected static extern void UP_MKAnnotationView_set_image(
			String objUuid, String value);
		[DllImport ("__Internal")]
		protected static extern String UP_MKAnnotationView_alloc_initWithAnnotation_reuseIdentifier_(
			String className, String annotation, String reuseIdentifier);
		
		/// <summary>
		/// Touching _MapsInit._initialized makes _MapsInit's static constructor run before this
		/// type is used.
		/// </summary>
		static MKAnnotationView ()
		{
			if (_MapsInit._initialized) {}
		}
		
		/// <summary>
		/// A null annotation is sent as an empty string. A null or empty uuid from native leaves
		/// _uuid null instead of calling _Init.
		/// </summary>
		public MKAnnotationView (MKAnnotation annotation, String reuseIdentifier) : base(_newHelper) {
			String uuid = UP_MKAnnotationView_alloc_initWithAnnotation_reuseIdentifier_("MKAnnotationView", annotation != null ? annotation.Uuid : ""
			, reuseIdentifier);
			if (uuid != null && uuid.Length > 0)
				_Init("MKAnnotationView", uuid);
			else
				_uuid = null;
		}
		
		public virtual MKAnnotation annotation { set {
			UP_MKAnnotationView_set_annotation(Uuid, 
				value != null ? value.Uuid : "");
		} }
		public virtual bool canShowCallout { set {
			UP_MKAnnotationView_set_canShowCallout(Uuid, value);
		} }
		public virtual UIImage image { set {
			UP_MKAnnotationView_set_image(Uuid, 
				value != null ? value.Uuid : "");
		} }
	}
}
