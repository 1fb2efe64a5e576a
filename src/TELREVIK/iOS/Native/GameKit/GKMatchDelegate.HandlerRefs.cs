using System;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit {
	public abstract partial class GKMatchDelegate {
		// Each keeps the delegate registered with the native side referenced by this instance.
		private Action<GKMatch,NSError> _match_didFailWithError__handler_ref;
		private Action<GKMatch,NSData,string> _match_didReceiveData_fromPlayer__handler_ref;
		private Action<GKMatch,string,GKPlayerConnectionState> _match_player_didChangeState__handler_ref;
		private Func<GKMatch,string,bool> _match_shouldReinvitePlayer__handler_ref;

		// - (void) match:(GKMatch *)match didReceiveData:(NSData *)data fromPlayer:(NSString *)playerID;
		public abstract void DidReceive(GKMatch match, NSData data, string playerID);
	}
}
