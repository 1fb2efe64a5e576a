/*
 * Binds the native movie player's setters, load-state getter and playback commands as statically
 * linked calls, each keyed by the player's objUuid string. Enum-like settings and the load state
 * cross as plain ints, so the values used on this side must equal the native raw numbers.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.MediaPlayer
{
public partial class MPMoviePlayerController
{
    #region _API
    /// <summary>
    /// Each value is its constant's own name, spelled exactly, so renaming a constant must not
    /// change its string.
    /// </summary>
    public const string MPMoviePlayerDidExitFullscreenNotification = "MPMoviePlayerDidExitFullscreenNotification";
    public const string MPMoviePlayerLoadStateDidChangeNotification = "MPMoviePlayerLoadStateDidChangeNotification";
    public const string MPMoviePlayerPlaybackDidFinishNotification = "MPMoviePlayerPlaybackDidFinishNotification";

    [DllImport("__Internal")]
    protected static extern void UP_MPMoviePlayerController_set_contentURL(string objUuid, string value);
    [DllImport("__Internal")]
    protected static extern void UP_MPMoviePlayerController_set_controlStyle(string objUuid, int value);
    /// <summary>
    /// Returns the raw int with no conversion; any mapping to an enum is left to the caller.
    /// </summary>
    [DllImport("__Internal")]
    protected static extern int UP_MPMoviePlayerController_get_loadState(string objUuid);
    [DllImport("__Internal")]
    protected static extern void UP_MPMoviePlayerController_set_movieSourceType(string objUuid, int value);
    [DllImport("__Internal")]
    protected static extern void UP_MPMoviePlayerController_set_shouldAutoplay(string objUuid, bool value);
    [DllImport("__Internal")]
    protected static extern void UP_MPMoviePlayerController_play(string objUuid);
    [DllImport("__Internal")]
    protected static extern void UP_MPMoviePlayerController_prepareToPlay(string objUuid);
    [DllImport("__Internal")]
    protected static extern void UP_MPMoviePlayerController_stop(string objUuid);
    #endregion
}
}
