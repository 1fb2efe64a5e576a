using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	/// <summary>
	/// Managed wrapper for the native NSNotification; wrappers come from the native side.
	/// </summary>
	public class NSNotification : NSObject
	{
		[DllImport ("__Internal")]
		private static extern string UP_NSNotification_get_userInfo (string objUuid);

		public Dictionary<object, object> UserInfo ()
		{
			return _Serializer._Deserialize (UP_NSNotification_get_userInfo (Uuid)) as Dictionary<object, object>;
		}
	}
}
