using System;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.MediaPlayer;

namespace TELREVIK.iOS.Native.MediaPlayer
{
[Flags]
public enum MPMovieControlStyle
{
	/// <summary>
	/// Default and Embedded share the value 1, so they cannot be told apart once set.
	/// </summary>
	Default = 1,
	None = 0,
	Embedded = 1,
	Fullscreen = 2,
}

[Flags]
public enum MPMovieLoadState
{
	/// <summary>
	/// Load states combine as bits. For example, Playable plus PlaythroughOK reads back as 3.
	/// </summary>
	PlaythroughOK = 2,
	Playable = 1,
	Stalled = 4,
	Unknown = 0,
}

[Flags]
public enum MPMovieSourceType
{
	Streaming = 2,
	Unknown = 0,
	File = 1,
}
/// @ingroup MediaPlayer
/// <summary>
/// The basic player object.
/// </summary>
public partial class MPMoviePlayerController : NSObject
{
    #region _EVENTS
    public event EventHandler<NSNotificationEventArgs> DidExitFullscreen {
        // Adding and removing handlers goes straight to the default notification center with this
        // player as the sender. The C# object keeps no handler list of its own.
        add { NSNotificationCenter.DefaultCenter().AddObserver(MPMoviePlayerDidExitFullscreenNotification, this, value); }
        remove { NSNotificationCenter.DefaultCenter().RemoveObserver(MPMoviePlayerDidExitFullscreenNotification, this, value); } 
    }

    public event EventHandler<NSNotificationEventArgs> LoadStateDidChange {
        add { NSNotificationCenter.DefaultCenter().AddObserver(MPMoviePlayerLoadStateDidChangeNotification, this, value); }
        remove { NSNotificationCenter.DefaultCenter().RemoveObserver(MPMoviePlayerLoadStateDidChangeNotification, this, value); } 
    }

    public event EventHandler<NSNotificationEventArgs> PlaybackDidFinish {
        add { NSNotificationCenter.DefaultCenter().AddObserver(MPMoviePlayerPlaybackDidFinishNotification, this, value); }
        remove { NSNotificationCenter.DefaultCenter().RemoveObserver(MPMoviePlayerPlaybackDidFinishNotification, this, value); } 
    }

	#endregion
	#region _INIT
    static MPMoviePlayerController()
    {
        if(_MediaPlayerInit._initialized) {}
    }
    #endregion
	
    #region PROPERTIES
    /// <summary>
    /// The URL of the content to display.
    /// </summary>
    public virtual NSURL contentURL
    {
        set
        {
            UP_MPMoviePlayerController_set_contentURL(Uuid, value != null ? value.Uuid : "");
        }
    }
    
    /// <summary>
    /// The movie control style.
    /// </summary>
    public virtual MPMovieControlStyle controlStyle
    {
        set
        {
            // The enum is sent as its int value, so the numbers must match the native control
            // styles.
            UP_MPMoviePlayerController_set_controlStyle(Uuid, (int)value);
        }
    }
    
    /// <summary>
    /// The loadState of the content.
    /// </summary>
    public virtual MPMovieLoadState loadState
    {
        get
        {
            // The native int is cast directly, so combined bits come back as a flags value.
            return (MPMovieLoadState)UP_MPMoviePlayerController_get_loadState(Uuid);
        }
    }
    
    /// <summary>
    /// Gives the player a hint as to the source type of the content to display.
    /// </summary>
    public virtual MPMovieSourceType movieSourceType
    {
        set
        {
            // The enum is sent as its int value, so the numbers must match the native source
            // types.
            UP_MPMoviePlayerController_set_movieSourceType(Uuid, (int)value);
        }
    }
    
    /// <summary>
    /// Whether or not to autoplay the movie once loadState becomes TELREVIK.iOS.Native.MediaPlayer.MPMovieLoadState.Playable.
    /// </summary>
    public virtual bool shouldAutoplay
    {
        set
        {
            UP_MPMoviePlayerController_set_shouldAutoplay(Uuid, value);
        }
    }
    #endregion
    #region METHODS
    /// <summary>
    /// Begins movie playback.
    /// </summary>
    public virtual void Play ()
    {
		UP_MPMoviePlayerController_play(Uuid);
    }
    /// <summary>
    /// Enqueues an asynchronous request to prepare the movie for playing, and then returns.
    /// </summary>
    public virtual void PrepareToPlay()
    {
		// This call returns before loading finishes, and LoadStateDidChange reports progress.
		UP_MPMoviePlayerController_prepareToPlay(Uuid);
    }
    /// <summary>
    /// Stops movie playback.
    /// </summary>
    public virtual void Stop()
    {
		UP_MPMoviePlayerController_stop(Uuid);
    }
    #endregion
}

}
