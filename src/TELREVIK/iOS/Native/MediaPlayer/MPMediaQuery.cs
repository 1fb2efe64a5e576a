using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.MediaPlayer;

namespace TELREVIK.iOS.Native.MediaPlayer
{
/// @ingroup MediaPlayer
/// <summary>
/// A class used to specify a query for media items on the device.
/// </summary>
public partial class MPMediaQuery : NSObject
{
    #region _INIT
    static MPMediaQuery()
    {
        if(_MediaPlayerInit._initialized) {}
    }
    #endregion
    
    #region PROPERTIES
    public virtual object[] items
    {
        get
        {
            // The items come back serialized. If the result is not an array, the as cast gives
            // null rather than throwing.
            return _Serializer._Deserialize(UP_MPMediaQuery_get_items(Uuid)) as object[];
        }
    }
    #endregion
    
    #region METHODS
    /// <summary>
    /// Creates a new query for songs.
    /// </summary>
    public static MPMediaQuery SongsQuery()
    {
        // Each call creates a new native query, wrapped through the object cache.
        string uuid = UP_MPMediaQuery_songsQuery();
        return _ObjectCache._Create(typeof(MPMediaQuery), uuid) as MPMediaQuery;
    }
    #endregion
}

}
