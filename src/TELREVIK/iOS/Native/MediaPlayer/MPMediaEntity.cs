using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.MediaPlayer
{
/// @ingroup MediaPlayer
/// <summary>
/// A media item entity.
/// </summary>
public partial class MPMediaEntity : NSObject
{
    #region _INIT
    static MPMediaEntity()
    {
        if(_MediaPlayerInit._initialized) {}
    }
    #endregion
    
    #region METHODS
    /// <summary>
    /// Returns the value stored with the entity for the given property.
    /// </summary>
    /// <param name='property'>
    /// The name of the property to get value for
    /// </param>
    /// <returns>
    /// The deserialized value.
    /// </returns>
    public virtual object Value (string property)
    {
        // The native value comes back serialized, and its runtime type depends on the property
        // asked for.
        return _Serializer._Deserialize(UP_MPMediaEntity_valueForProperty_(Uuid, property));
    }
    #endregion
}

/// @ingroup MediaPlayer
/// <summary>
/// A media item.
/// </summary>
public class MPMediaItem : MPMediaEntity
{
    #region _INIT
    /// <summary>
    /// Reading the field makes the static constructor of _MediaPlayerInit run before this type is
    /// first used.
    /// </summary>
    static MPMediaItem()
    {
        if(_MediaPlayerInit._initialized) {}
    }
    #endregion
}

}
