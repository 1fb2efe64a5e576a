/*
 * Wraps native Core Image images. Unlike the factory-based wrappers, its constructors call native
 * alloc/init directly and bind the result with _Init. FromTexture2D goes through CGImage first.
 * AutoAdjustmentFilters and Extent send this image's Uuid to native code and deserialize the
 * string replies into managed values.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.CoreImage
{
	public class CIImage : TELREVIK.iOS.Native.Foundation.NSObject
	{
		/// <summary>
		/// These keys and format values are public constants for callers to put into option
		/// dictionaries; nothing in this class reads them.
		/// </summary>
		public const string kCIImageAutoAdjustRedEye = "kCIImageAutoAdjustRedEye";
		public const string kCIImageAutoAdjustFeatures = "kCIImageAutoAdjustFeatures";
		public const string kCIImageAutoAdjustEnhance = "kCIImageAutoAdjustEnhance";
		public const string kCIImageColorSpace = "CIImageColorSpace";
		public const string kCIImageProperties = "CIImageProperties";
		public const int kCIFormatBGRA8 = 7;
		public const int kCIFormatRGBA8 = 6;
		public const int kCIFormatARGB8 = 4;
		[DllImport ("__Internal")]
		protected static extern string UP_CIImage_autoAdjustmentFiltersWithOptions_(string objUuid, string dict);
		[DllImport ("__Internal")]
		protected static extern string UP_CIImage_extent(string objUuid);
		[DllImport ("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithCGImage_(string className, string image);
		[DllImport ("__Internal")]
		protected static extern string UP_CIImage_alloc_initWithImage_(string className, string image);
		
		/// <summary>
		/// Touching _CoreImageInit here ensures native setup has run before any of the extern calls
		/// below are made.
		/// </summary>
		static CIImage()
		{
			if (TELREVIK.iOS.Native.Internals._CoreImageInit._initialized) {}
		}
		
		public CIImage(TELREVIK.iOS.Native.CoreGraphics.CGImage image)
		: base(TELREVIK.iOS.Native.Internals._IosBaseClass._newHelper)
		{
			// A null CGImage is sent as an empty string. The class name tells the native side
			// which type to allocate.
			string uuid = UP_CIImage_alloc_initWithCGImage_("CIImage", image == null?"":image.Uuid);
			// A null or empty identifier means native creation failed. The wrapper is then left
			// with a null _uuid instead of being registered, so later calls on it pass no valid
			// identifier.
			if(uuid != null && uuid.Length>0)
			{
				_Init("CIImage", uuid);
			} else 
			{
				_uuid = null;
			}
		}
		
		public CIImage(TELREVIK.iOS.Native.UIKit.UIImage image)
		: base(TELREVIK.iOS.Native.Internals._IosBaseClass._newHelper)
		{
			// Same flow as the CGImage constructor, but starting from a UIImage wrapper.
			string uuid = UP_CIImage_alloc_initWithImage_("CIImage", image == null?"":image.Uuid);
			if(uuid != null && uuid.Length>0)
			{
				_Init("CIImage", uuid);
			} else 
			{
				_uuid = null;
			}
		}
		
		/// <summary>
		/// Two steps: the texture is first turned into a CGImage at the given scale, then wrapped.
		/// </summary>
		public static CIImage FromTexture2D(Texture2D texture, float scale = 1)
		{
			TELREVIK.iOS.Native.CoreGraphics.CGImage cgImage = TELREVIK.iOS.Native.CoreGraphics.CGImage.FromTexture2D(texture, scale);
			// If the CGImage conversion fails, null is returned instead of constructing a CIImage
			// around a null source.
			if(cgImage != null)
			{
				return new CIImage(cgImage);
			} else
			{
				return null;
			}
		}
		
		public virtual object[] AutoAdjustmentFilters(Dictionary<object,object> dict)
		{
			// Returns null rather than throwing when the deserialized reply is not an array.
			return TELREVIK.iOS.Native.Internals._Serializer._Deserialize(UP_CIImage_autoAdjustmentFiltersWithOptions_(Uuid, TELREVIK.iOS.Native.Internals._Serializer._Serialize(dict))) as object[];
		}
		
		public virtual Rect Extent()
		{
			// The extent reply is unboxed to Rect, which throws if deserialization yields null or
			// another type.
			return (Rect)TELREVIK.iOS.Native.Internals._Serializer._Deserialize(UP_CIImage_extent(Uuid));
		}
	}
}
