/*
 * Declares a memberless native-backed type whose static constructor only triggers _GameKitInit's
 * initialization.
 */
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit
{
	public class GKTurnBasedExchange : NSObject
	{
		static GKTurnBasedExchange ()
		{
			if (_GameKitInit._initialized) {
			}
		}
	}
}
