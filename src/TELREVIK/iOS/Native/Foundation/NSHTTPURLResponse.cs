namespace TELREVIK.iOS.Native.Foundation
{
	/// <summary>
	/// Managed wrapper for the native NSHTTPURLResponse; wrappers come from the native side.
	/// </summary>
	public class NSHTTPURLResponse : NSObject
	{
	}
}
