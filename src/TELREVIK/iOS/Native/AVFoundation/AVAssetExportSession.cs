using TELREVIK.iOS.Native.Internals;
using System;
using System.Collections.Generic;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.AVFoundation
{
/// <summary>
/// These numbers must match the native status values, because the status getter casts the native
/// int directly. For example, 3 reads as Completed.
/// </summary>
public enum AVAssetExportSessionStatus
{
	Waiting = 1,
	Unknown = 0,
	Completed = 3,
	Exporting = 2,
	Failed = 4,
	Cancelled = 5,
}/// @ingroup AVFoundation
public class AVAsset : NSObject
{
	#region _INIT
    static AVAsset()
    {
        // Reading the field makes the static constructor of _MediaPlayerInit run before this type
        // is first used.
        if(_MediaPlayerInit._initialized) {}
    }
	#endregion
	
}
/// @ingroup AVFoundation
public partial class AVAssetExportSession : NSObject
{
    #region _API
    
    #endregion
    
	#region _INIT
    static AVAssetExportSession()
    {
        if(_MediaPlayerInit._initialized) {}
    }
    
    public AVAssetExportSession(AVAsset asset, string presetName) : base(_IosBaseClass._newHelper)
    {
        // A null asset is sent as an empty string.
        string uuid = UP_AVAssetExportSession_alloc_initWithAsset_presetName_("AVAssetExportSession", asset != null ? asset.Uuid : "", presetName);
        if(uuid != null && uuid.Length > 0)
        {
            _Init("AVAssetExportSession", uuid);
        }
        else
        {
            // With no native object, the wrapper keeps a null uuid.
            _uuid = null;
        }
    }
	#endregion
	
    #region PROPERTIES
    /// <summary>
    /// Gets the error that occurred if the export failed.
    /// </summary>
    public virtual NSError error
    {
        get
        {
            
        string uuid = UP_AVAssetExportSession_get_error(Uuid);
return _ObjectCache._Create(typeof(NSError), uuid) as NSError;
        }
    }
    
    /// <summary>
    /// Defines the file type of the output file.
    /// </summary>
    public virtual string outputFileType
    {
        get
        {
            return UP_AVAssetExportSession_get_outputFileType(Uuid);
        
            
        }
        set
        {
            UP_AVAssetExportSession_set_outputFileType(Uuid, value);
        
        }
    }
    
    /// <summary>
    /// Defines the destination URL for the exported file.
    /// </summary>
    public virtual NSURL outputURL
    {
        set
        {
            // A null URL is sent as an empty string.
            UP_AVAssetExportSession_set_outputURL(Uuid, value != null ? value.Uuid : "");
        
            
        }
    }
    
    /// <summary>
    /// Identifies whether the output file will be optimized for network use..
    /// </summary>
    public virtual bool shouldOptimizeForNetworkUse
    {
        set
        {
            UP_AVAssetExportSession_set_shouldOptimizeForNetworkUse(Uuid, value);
        
            
        }
    }
    
    /// <summary>
    /// Gets the status of the export.
    /// </summary>
    public virtual AVAssetExportSessionStatus status
    {
        get
        {
            
        // The native int is cast straight to the enum, so a value outside 0 to 5 gives an unnamed
        // enum value.
        return (AVAssetExportSessionStatus)UP_AVAssetExportSession_get_status(Uuid);
        }
    }
    #endregion
    
    #region METHODS
    /// <summary>
    /// Begins asynchronous export of the receiver's asset to the destination specified by outputURL.
    /// </summary>
    /// <param name="handler">
    /// An action that is invoked on the main thread when the export finishes.
    /// </param>
    public virtual void ExportAsynchronously(Action handler)
    {
		// A null handler sends an empty string, so no callback is added to the cache. Otherwise
		// the handler and this session are stored, and the static callback below is invoked on
		// completion.
		UP_AVAssetExportSession_exportAsynchronouslyWithCompletionHandler_(this.Uuid, handler != null ? _CallbackCache._Add(new _CallbackCache.HelperDelegate(_exportAsynchronouslyWithCompletionHandler__handler_callback), handler, this) : "");
		
		
    }
	private static object _exportAsynchronouslyWithCompletionHandler__handler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
	{
		// The native completion can arrive off the main thread, so the handler is queued onto the
		// main thread instead of running here.
		CoreXT.RunOnMainThread(() =>
		{
			Action _callback_handler = _callbackGeneric as Action; 
			_callback_handler();
		});
// The export callback has no result to pass back to the native side.
return null;
	}
    #endregion
    
}
}
