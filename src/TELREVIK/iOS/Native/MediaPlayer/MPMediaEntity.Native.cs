/*
 * Binds one statically linked native call that returns, as a string, the named property of the
 * media entity given by objUuid.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.MediaPlayer
{
public partial class MPMediaEntity
{
    #region _API
    [DllImport("__Internal")]
    protected static extern string UP_MPMediaEntity_valueForProperty_(string objUuid, string property);
    #endregion
}
}
