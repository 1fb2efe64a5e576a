/*
 * Binds two native calls that return strings: the items of the query given by objUuid, and a new
 * songs query made without any object.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.MediaPlayer
{
public partial class MPMediaQuery
{
    #region _API
    [DllImport("__Internal")]
    protected static extern string UP_MPMediaQuery_get_items(string objUuid);
    [DllImport("__Internal")]
    protected static extern string UP_MPMediaQuery_songsQuery();
    #endregion
}
}
