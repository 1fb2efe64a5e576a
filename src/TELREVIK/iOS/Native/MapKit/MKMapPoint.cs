/*
 * Value type holding an x and y pair, with field-wise equality, a hash of x ^ (y << 2) and a
 * ToString of the form (x:1, y:2).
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
	public struct MKMapPoint
	{
		public double x;
		public double y;
		
		public override String ToString() { return String.Format(@"(x:{0}, y:{1})", x, y); }
		public override int GetHashCode() {
			return x.GetHashCode() << 0 ^
				y.GetHashCode() << 2;
		}
		public override bool Equals(object other) {
			if (other is MKMapPoint == false) return false;
			var typedOther = (MKMapPoint)other;
			// The type test above makes any other type compare unequal, including a boxed
			// MKMapSize holding the same numbers.
			return x.Equals(typedOther.x) &&
				y.Equals(typedOther.y);
		}
	}
}
