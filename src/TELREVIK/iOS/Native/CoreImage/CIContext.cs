/*
 * Wraps native Core Image contexts. Options dictionaries and rectangles are serialized into
 * strings for the native calls. Managed objects travel as their Uuid strings. Each returned
 * identifier becomes a managed wrapper through the object cache, and CreateCGImage needs an
 * instance already made by one of the Context factories.
 */
using UnityEngine;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.OpenGLES;
using TELREVIK.iOS.Native.CoreGraphics;

namespace TELREVIK.iOS.Native.CoreImage
{
	public partial class CIContext : NSObject
	{
        static CIContext()
        {
            if (_CoreImageInit._initialized) {}
        }

        public static CIContext Context(EAGLContext eaglContext, Dictionary<object,object> dict)
        {
            // A null EAGLContext is sent as an empty string rather than null, so the native side
            // always receives a string.
            string uuid = UP_CIContext_contextWithEAGLContext_options_(eaglContext == null?"":eaglContext.Uuid, _Serializer._Serialize(dict));
            return _ObjectCache._Create(typeof(CIContext), uuid) as CIContext;
        }

        public static CIContext Context(Dictionary<object,object> dict)
        {
            string uuid = UP_CIContext_contextWithOptions_(_Serializer._Serialize(dict));
            return _ObjectCache._Create(typeof(CIContext), uuid) as CIContext;
        }
       
		public virtual CGImage CreateCGImage(CIImage im, Rect r)
		{
			// The Rect is serialized just like the options dictionaries. The result is looked up
			// as a CGImage, not a CIContext.
			string uuid = UP_CIContext_createCGImage_fromRect_(Uuid, im == null?"":im.Uuid, _Serializer._Serialize(r));
			return _ObjectCache._Create(typeof(CoreGraphics.CGImage), uuid) as CGImage;
		}
    }
}
