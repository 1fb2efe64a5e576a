/*
 * Value type pairing a center coordinate with a span, with field-wise equality and a hash built
 * from both fields.
 */
#pragma warning disable 1591
#pragma warning disable 1572
#pragma warning disable 1573

using System;
using TELREVIK.iOS.Native.Internals;
using UnityEngine;
using TELREVIK.Core;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.CoreLocation;


namespace TELREVIK.iOS.Native.MapKit
{
	public struct MKCoordinateRegion
	{
		public CLLocationCoordinate2D center;
		public MKCoordinateSpan span;
		
		public override String ToString() { return String.Format(@"(center:{0}, span:{1})", center, span); }
		public override int GetHashCode() {
			// Shift binds tighter than XOR, so this computes centerHash ^ (spanHash << 2); the
			// shift keeps two equal field hashes from cancelling to zero.
			return center.GetHashCode() << 0 ^
				span.GetHashCode() << 2;
		}
		public override bool Equals(object other) {
			if (other is MKCoordinateRegion == false) return false;
			var typedOther = (MKCoordinateRegion)other;
			return center.Equals(typedOther.center) &&
				span.Equals(typedOther.span);
		}
	}
}
