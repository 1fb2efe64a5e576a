using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.MediaPlayer
{
/// @ingroup MediaPlayer
/// <summary>
/// In general, you don’t create an instance of this class directly. 
/// Instead, you create an instance of the MPMoviePlayerController class, which manages the display of this view controller, and then display the MPMoviePlayerController object’s view using the presentMoviePlayerViewControllerAnimated: method of the TELREVIK.iOS.Native.UIKit.UIViewController class. 
/// </summary>
public class MPMoviePlayerViewController : UIViewController
{
    #region _API
	[DllImport("__Internal")]
	protected static extern string UP_MPMoviePlayerViewController_get_moviePlayer(string objUuid);
    #endregion
    
	#region _INIT
    static MPMoviePlayerViewController()
    {
        // Reading the field makes the static constructor of _MediaPlayerInit run before this type
        // is first used.
        if(_MediaPlayerInit._initialized) {}
    }
    
    public MPMoviePlayerViewController() : base(_IosBaseClass._newHelper)
    {
        // If native allocation returns null or an empty string, the wrapper keeps a null uuid and
        // is never initialised with a native object.
        string uuid = UP_NSObject_alloc_init("MPMoviePlayerViewController");
        if(uuid != null && uuid.Length > 0)
        {
            _Init("MPMoviePlayerViewController", uuid);
        }
        else
        {
            _uuid = null;
        }
    }
	#endregion
	
    #region PROPERTIES
    /// <summary>
    /// Gets the TELREVIK.iOS.Native.MediaPlayer.MPMoviePlayerController object managed by this view controller.
    /// </summary>
    public virtual MPMoviePlayerController moviePlayer
    {
        get
        {
            // The native side returns an object uuid, which the object cache turns into a wrapper
            // of the requested type.
            string uuid = UP_MPMoviePlayerViewController_get_moviePlayer(Uuid);
            return _ObjectCache._Create(typeof(MPMoviePlayerController), uuid) as MPMoviePlayerController;
        }
    }
    #endregion
    
}

}
