/*
 * Declares native calls that create a Core Image context, with or without an EAGL context, and
 * render a region of an image to a CGImage. Objects, options and the rectangle all cross as
 * strings.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.CoreImage
{
	public partial class CIContext
	{
		[DllImport ("__Internal")]
		protected static extern string UP_CIContext_contextWithEAGLContext_options_(string eaglContext, string options);
		[DllImport ("__Internal")]
		protected static extern string UP_CIContext_contextWithOptions_(string options);
		[DllImport ("__Internal")]
		protected static extern string UP_CIContext_createCGImage_fromRect_(string objUuid, string image, string fromRect);
	}
}
