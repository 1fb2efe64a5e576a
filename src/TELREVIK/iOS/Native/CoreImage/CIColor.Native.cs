/*
 * Declares the native call that makes a colour from red, green, blue and alpha floats and returns
 * it as a string.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.CoreImage
{
	public partial class CIColor
	{
		[DllImport ("__Internal")]
		protected static extern string UP_CIColor_colorWithRed_green_blue_alpha_(float r, float g, float b, float a);
	}
}
