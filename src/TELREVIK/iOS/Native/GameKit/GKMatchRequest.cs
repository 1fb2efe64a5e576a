/*
 * Builds a native match request and pushes its settings into native code through write-only
 * properties, each forwarding the value together with this object's Uuid. The constructor asks
 * native code to allocate the object and records the identifier it returns, so every setter
 * depends on that identifier having been stored. Nothing can be read back from the managed side.
 */
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit {
public class GKMatchRequest : NSObject
{
	#region Binding Stuff
	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_maxPlayers(string objUuid, uint value);
	
	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_minPlayers(string objUuid, uint value);
	
	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_playerAttributes(string objUuid, uint value);
	
	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_playerGroup(string objUuid, uint value);
	
	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_playersToInvite(string objUuid, string value);
	#endregion


	static GKMatchRequest()
	{
		if (!_GameKitInit._initialized) return;
	}
	
	public GKMatchRequest() : base(_newHelper)
	{
		string uuid = UP_NSObject_alloc_init("GKMatchRequest");
		
		// A null or empty identifier means native allocation returned nothing, so the object is
		// left without a Uuid instead of being registered.
		if (uuid != null && uuid.Length > 0)
		{
            _Init("GKMatchRequest", uuid);
		}
		else
		{
			_uuid = null;
		}
	}
	
	#region properties

	public virtual uint maxPlayers {
		set {
			UP_GKMatchRequest_set_maxPlayers(Uuid, value);
		}
	}
	
	public virtual uint minPlayers {
		set {
			UP_GKMatchRequest_set_minPlayers(Uuid, value);
		}
	}
	
	public virtual uint playerAttributes {
		set {
			UP_GKMatchRequest_set_playerAttributes(Uuid, value);
		}
	}
	
	public virtual uint playerGroup {
		set {
			UP_GKMatchRequest_set_playerGroup(Uuid, value);
		}
	}
	
	public virtual object[] playersToInvite {
		set {
			// The array reaches native code as one serialized string, not as separate elements.
			UP_GKMatchRequest_set_playersToInvite(Uuid, _Serializer._Serialize(value));
		}
	}
	#endregion
	
	#region methods

	#endregion
	
	#region private calls

	#endregion
}}
