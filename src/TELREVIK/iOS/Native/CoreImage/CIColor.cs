/*
 * Creates CIColor wrappers from floats or a Unity Color32. A native constructor is called, and the
 * identifier string it returns is resolved into a managed object through the shared object cache.
 */
using UnityEngine;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.OpenGLES;
using TELREVIK.iOS.Native.CoreGraphics;

namespace TELREVIK.iOS.Native.CoreImage
{
	public partial class CIColor : NSObject
	{
        static CIColor()
        {
            // Reading this static field forces the _CoreImageInit static constructor to run its
            // native setup before any call in this class; only the read matters, so the body stays
            // empty.
            if (_CoreImageInit._initialized) {}
        }

        public static CIColor FromColor32(Color32 color) {
            // Each byte channel is divided by 255, so 255 becomes 1.0 and 128 becomes about 0.502.
            return Color(color.r / 255f, color.g / 255f, color.b / 255f, color.a / 255f);
        }

        public static CIColor Color(float r, float g, float b, float a)
        {
            string uuid = UP_CIColor_colorWithRed_green_blue_alpha_(r,g,b,a);
            return _ObjectCache._Create(typeof(CIColor), uuid) as CIColor;
        }

    }
}
