/*
 * Value type for a location and length pair, compared field by field.
 */
using System;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
    public struct NSRange
    {
        public uint location;
		public uint length;
		
		public NSRange(uint location = 0, uint length = 0)
		{
			this.location = location;
			this.length = length;
		}
		
		public override string ToString()
		{
			return String.Format("(location:{0}, length:{1})", this.location, this.length);
		}
		
		public override int GetHashCode()
		{
			// Shifting length by two spreads the two fields apart. For example, location 1 and
			// length 2 give 1 ^ 8 = 9.
			return this.location.GetHashCode() ^ (this.length.GetHashCode()<<2);
		}
		
		public override bool Equals(object other)
		{
			// A boxed value of any other type is never equal, including null.
			if(!(other is NSRange))
			{
				return false;
			}
			
			NSRange range = (NSRange)other;
			return (this.location.Equals(range.location) && this.length.Equals(range.length));
		}
    }
}
