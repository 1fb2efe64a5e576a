/*
 * Declares a GameKit NSObject wrapper whose static constructor forces the one-time GameKit
 * initialization to run.
 */
using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit {
public class GKChallenge : NSObject
{
	#region Binding Stuff
	#endregion


	static GKChallenge()
	{
		if (!_GameKitInit._initialized) return;
	}
}}
