/*
 * Wraps a native feature detector. DetectorOfType builds one from a type string, an optional
 * context and serialized options. FeaturesInImage runs it on an image and deserializes the native
 * reply into a managed array, which callers can cast to feature wrappers such as CIFaceFeature.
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
	public partial class CIDetector : NSObject
	{
        static CIDetector()
        {
            if (_CoreImageInit._initialized) {}
        }

        public static CIDetector DetectorOfType(string type, CIContext context, Dictionary<object,object> options)
        {
            // A null context goes over as an empty string. The options dictionary is serialized
            // the same way as in CIContext.
            string uuid = UP_CIDetector_detectorOfType_context_options_(type, context == null?"":context.Uuid, _Serializer._Serialize(options));
            return _ObjectCache._Create(typeof(CIDetector), uuid) as CIDetector;
        }
       
		public virtual object[] FeaturesInImage(CIImage image, Dictionary<object,object> options)
		{
			// The `as object[]` cast yields null instead of throwing when the deserialized reply
			// is not an array.
			return _Serializer._Deserialize(UP_CIDetector_featuresInImage_options_(Uuid, image == null?"":image.Uuid, _Serializer._Serialize(options))) as object[];
		}
    }
}
