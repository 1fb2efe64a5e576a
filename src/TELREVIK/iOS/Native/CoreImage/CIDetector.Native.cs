/*
 * Declares native calls that create a detector of a given type for a context and find the features
 * in an image. Every argument and result is a string.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.CoreImage
{
	public partial class CIDetector
	{
		[DllImport ("__Internal")]
		protected static extern string UP_CIDetector_detectorOfType_context_options_(string type, string context, string options);
		[DllImport ("__Internal")]
		protected static extern string UP_CIDetector_featuresInImage_options_(string objUuid, string image, string options);
	}
}
