/*
 * Wraps a native score. The category passed to the constructor allocates the native object,
 * read-only properties query native state by Uuid, and the value setter writes it. ReportScore
 * hands native code a callback key and later delivers the outcome on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit {
public class GKScore : NSObject
{
	#region Binding Stuff
	[DllImport("__Internal")]
	protected static extern double UP_GKScore_get_date(string objUuid);
	
	[DllImport("__Internal")]
	protected static extern string UP_GKScore_get_formattedValue(string objUuid);
	
	[DllImport("__Internal")]
	protected static extern string UP_GKScore_get_playerID(string objUuid);
	
	[DllImport("__Internal")]
	protected static extern int UP_GKScore_get_rank(string objUuid);
	
	[DllImport("__Internal")]
	protected static extern void UP_GKScore_set_value(string objUuid, long value);
	
	[DllImport("__Internal")]
	protected static extern string UP_GKScore_alloc_initWithCategory_(string className, string category);
	
	[DllImport("__Internal")]
	protected static extern void UP_GKScore_reportScoreWithCompletionHandler_(string objUuid, string completionHandler);
	#endregion


	static GKScore()
	{
		if (!_GameKitInit._initialized) return;
	}
	
	public GKScore(string category) : base(_newHelper)
	{
		string uuid = UP_GKScore_alloc_initWithCategory_("GKScore", category);
		
		// A null or empty identifier leaves _uuid null rather than registering the object.
		if (uuid != null && uuid.Length > 0)
		{
            _Init("GKScore", uuid);
		}
		else
		{
			_uuid = null;
		}
	}
	
	#region properties

	public virtual DateTime date {
		get {
			// Native code returns seconds since 1970 as a double; 86400 gives 2 January 1970
			// 00:00. The base has Unspecified kind, which ToLocalTime treats as UTC before
			// shifting to local time.
			DateTime d = new DateTime(1970, 1, 1);
			d = d.AddSeconds(UP_GKScore_get_date(Uuid));
			return d.ToLocalTime();
		}
	}
	
	public virtual string formattedValue {
		get {
			return UP_GKScore_get_formattedValue(Uuid);
		}
	}
	
	public virtual string playerID {
		get {
			return UP_GKScore_get_playerID(Uuid);
		}
	}
	
	public virtual int rank {
		get {
			return UP_GKScore_get_rank(Uuid);
		}
	}
	
	/// <summary>
	/// Write-only: the score can be set from managed code but not read back.
	/// </summary>
	public virtual long value {
		set {
			UP_GKScore_set_value(Uuid, value);
		}
	}
	#endregion
	
	#region methods

	public virtual void ReportScore(Action<NSError> completionHandler)
	{
		// A null handler sends an empty key, so no callback is registered for the report.
		UP_GKScore_reportScoreWithCompletionHandler_(Uuid, completionHandler != null ? _CallbackCache._Add(_reportScoreWithCompletionHandler__completionHandler_callback, completionHandler, this) : "");
	}
	#endregion
	
	#region private calls

	/// <summary>
	/// Rebuilds the NSError wrapper from its identifier string and invokes the handler on the main
	/// thread; it returns null without waiting.
	/// </summary>
	private static object _reportScoreWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
	{
		CoreXT.RunOnMainThread(() => {
			Action<NSError> callback = _callbackGeneric as Action<NSError>;
			callback(_ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError);
		});
		return null;
	}
	#endregion
}}
