/*
 * Declares the native entry points behind AVAssetExportSession: creating a session from an asset
 * and preset name, reading its error, status and output file type, setting its output URL, file
 * type and network optimisation, and starting the asynchronous export.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.AVFoundation
{
public partial class AVAssetExportSession
{
    #region _API
    [DllImport("__Internal")]
    protected static extern string UP_AVAssetExportSession_alloc_initWithAsset_presetName_(string className, string asset, string presetName);
    [DllImport("__Internal")]
    protected static extern string UP_AVAssetExportSession_get_error(string objUuid);
    [DllImport("__Internal")]
    protected static extern string UP_AVAssetExportSession_get_outputFileType(string objUuid);
    [DllImport("__Internal")]
    protected static extern void UP_AVAssetExportSession_set_outputFileType(string objUuid, string value);
    [DllImport("__Internal")]
    protected static extern void UP_AVAssetExportSession_set_outputURL(string objUuid, string value);
    [DllImport("__Internal")]
    protected static extern void UP_AVAssetExportSession_set_shouldOptimizeForNetworkUse(string objUuid, bool value);
    [DllImport("__Internal")]
    protected static extern int UP_AVAssetExportSession_get_status(string objUuid);
    /// <summary>
    /// The completion handler crosses to native code as a string, not as a delegate.
    /// </summary>
    [DllImport("__Internal")]
    protected static extern void UP_AVAssetExportSession_exportAsynchronouslyWithCompletionHandler_(string objUuid, string handler);
    #endregion
}
}
