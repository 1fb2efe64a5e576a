/*
 * Creates CIFilter wrappers by name. A native call returns an identifier string, and the object
 * cache resolves it into the managed filter.
 */
using UnityEngine;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.OpenGLES;
using TELREVIK.iOS.Native.CoreGraphics;

namespace TELREVIK.iOS.Native.CoreImage
{
	public partial class CIFilter : NSObject
	{
        static CIFilter()
        {
            if (_CoreImageInit._initialized) {}
        }
        
        public static CIFilter Filter(string name)
        {
            // The name is passed through unchanged, with no validation on the managed side.
            string uuid = UP_CIFilter_filterWithName_(name);
            return _ObjectCache._Create(typeof(CIFilter), uuid) as CIFilter;
        }
    }
}
