/*
 * Value type holding latitude and longitude deltas, compared field by field and hashed from both.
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
	public struct MKCoordinateSpan
	{
		public double latitudeDelta;
		public double longitudeDelta;
		
		public override String ToString() { return String.Format(@"(latitudeDelta:{0}, longitudeDelta:{1})", latitudeDelta, longitudeDelta); }
		public override int GetHashCode() {
			// With two equal deltas of hash h, the result is h ^ (h << 2), not the zero that a
			// plain XOR of equal hashes would give.
			return latitudeDelta.GetHashCode() << 0 ^
				longitudeDelta.GetHashCode() << 2;
		}
		public override bool Equals(object other) {
			if (other is MKCoordinateSpan == false) return false;
			var typedOther = (MKCoordinateSpan)other;
			// double.Equals treats NaN as equal to NaN, unlike the == operator.
			return latitudeDelta.Equals(typedOther.latitudeDelta) &&
				longitudeDelta.Equals(typedOther.longitudeDelta);
		}
	}
}
