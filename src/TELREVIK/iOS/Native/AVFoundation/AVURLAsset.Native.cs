/*
 * Declares the native call that creates an asset from a URL string and returns it as a string.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.AVFoundation
{
public partial class AVURLAsset
{
    #region _API
    [DllImport("__Internal")]
    protected static extern string UP_AVURLAsset_assetWithURL_(string URL);
    #endregion
}
}
