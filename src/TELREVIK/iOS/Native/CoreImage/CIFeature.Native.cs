/*
 * Declares the native getter for a feature's bounds, returned as a string.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.CoreImage
{
	public partial class CIFeature
	{
		[DllImport ("__Internal")]
		protected static extern string UP_CIFeature_get_bounds(string objUuid);
	}
}
