/*
 * Value type combining an MKMapPoint origin with an MKMapSize size. Equality and hashing delegate
 * to those two structs, so two rects match only when all four doubles match.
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
	public struct MKMapRect
	{
		public MKMapPoint origin;
		public MKMapSize size;
		
		public override String ToString() { return String.Format(@"(origin:{0}, size:{1})", origin, size); }
		public override int GetHashCode() {
			// The hash is originHash ^ (sizeHash << 2), the same pattern that both member structs
			// use inside.
			return origin.GetHashCode() << 0 ^
				size.GetHashCode() << 2;
		}
		public override bool Equals(object other) {
			if (other is MKMapRect == false) return false;
			var typedOther = (MKMapRect)other;
			return origin.Equals(typedOther.origin) &&
				size.Equals(typedOther.size);
		}
	}
}
