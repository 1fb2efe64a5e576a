/*
 * Creates managed AVURLAsset wrappers through the native bridge, passing an empty Uuid when the
 * URL is null.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.AVFoundation;

namespace TELREVIK.iOS.Native.AVFoundation
{
/// @ingroup AVFoundation
public partial class AVURLAsset : AVAsset
{
    #region _API
    
    #endregion
    
	#region _INIT
    static AVURLAsset()
    {
        // Reading the flag forces the static constructor of _MediaPlayerInit to run before this
        // type is used.
        if(_MediaPlayerInit._initialized) {}
    }
    #endregion
	
    #region METHODS
    /// <summary>
    /// Creates an asset for the given URL.
    /// </summary>
    public static AVURLAsset Asset(NSURL URL)
    {
        string uuid = UP_AVURLAsset_assetWithURL_(URL != null ? URL.Uuid : "");
        return _ObjectCache._Create(typeof(AVURLAsset), uuid) as AVURLAsset;
    }
    #endregion
}
}
