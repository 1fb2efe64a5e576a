/*
 * Value type holding a width and height, compared field by field and hashed as widthHash ^
 * (heightHash << 2).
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
	public struct MKMapSize
	{
		public double width;
		public double height;
		
		public override String ToString() { return String.Format(@"(width:{0}, height:{1})", width, height); }
		public override int GetHashCode() {
			return width.GetHashCode() << 0 ^
				height.GetHashCode() << 2;
		}
		public override bool Equals(object other) {
			// The fields are compared separately, so a 2 by 3 size differs from a 3 by 2 size.
			// Their hashes usually differ too, because only the height hash is shifted.
			if (other is MKMapSize == false) return false;
			var typedOther = (MKMapSize)other;
			return width.Equals(typedOther.width) &&
				height.Equals(typedOther.height);
		}
	}
}
