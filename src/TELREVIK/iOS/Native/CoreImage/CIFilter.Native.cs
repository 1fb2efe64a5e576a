/*
 * Declares the native call that makes a filter from its name.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.CoreImage
{
	public partial class CIFilter
	{
		[DllImport ("__Internal")]
		protected static extern string UP_CIFilter_filterWithName_(string name);
	}
}
