/*
 * Builds a CIVector wrapper from a string representation by calling native alloc/init. The
 * returned identifier is bound to this instance, and a null identifier marks a failed creation.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.CoreImage
{
	public class CIVector : TELREVIK.iOS.Native.Foundation.NSObject
	{
		[DllImport ("__Internal")]
		protected static extern string UP_CIVector_alloc_initWithString_(string className, string representation);
		
		static CIVector()
		{
			if (TELREVIK.iOS.Native.Internals._CoreImageInit._initialized) {}
		}
		
		public CIVector(string representation)
		: base(TELREVIK.iOS.Native.Internals._IosBaseClass._newHelper)
		{
			// The representation string is forwarded as given; any parsing happens natively.
			string uuid = UP_CIVector_alloc_initWithString_("CIVector", representation);
			// An empty or null identifier leaves _uuid null, so the instance has no native object
			// behind it.
			if(uuid != null && uuid.Length>0)
			{
				_Init("CIVector", uuid);
			} else 
			{
				_uuid = null;
			}
		}
	}
}
