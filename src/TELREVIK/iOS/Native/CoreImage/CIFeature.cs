/*
 * Base wrapper for detected features, exposing only the bounds rectangle, which is deserialized
 * from a native string reply on every read.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using UnityEngine;

namespace TELREVIK.iOS.Native.CoreImage
{
	public partial class CIFeature : NSObject
	{
        static CIFeature()
        {
            if (_CoreImageInit._initialized) {}
        }

		public virtual Rect bounds
        {
            // The unboxing cast throws if the deserialized value is not a Rect.
            get {return ((Rect)_Serializer._Deserialize(UP_CIFeature_get_bounds(Uuid)));}
        }
    }
}
