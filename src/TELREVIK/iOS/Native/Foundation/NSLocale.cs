namespace TELREVIK.iOS.Native.Foundation
{
	/// <summary>
	/// Managed wrapper for the native NSLocale; wrappers come from the native side.
	/// </summary>
	public class NSLocale : NSObject
	{
	}
}
