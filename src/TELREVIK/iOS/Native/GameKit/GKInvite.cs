/*
 * Exposes read-only invite properties, each fetched from native code on every access by passing
 * this object's Uuid; the static constructor forces the GameKit initializer to run first.
 */
using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit {
public partial class GKInvite : NSObject
{
	#region Binding Stuff
	#endregion


	static GKInvite()
	{
		if (!_GameKitInit._initialized) return;
	}
	
	#region properties

	public virtual string inviter {
		get {
			return UP_GKInvite_get_inviter(Uuid);
		}
	}
	
	public virtual uint playerAttributes {
		get {
			return UP_GKInvite_get_playerAttributes(Uuid);
		}
	}
	
	public virtual uint playerGroup {
		get {
			return UP_GKInvite_get_playerGroup(Uuid);
		}
	}
	#endregion
	
	#region methods

	#endregion
}}
