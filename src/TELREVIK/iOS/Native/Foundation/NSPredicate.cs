namespace TELREVIK.iOS.Native.Foundation
{
	/// <summary>
	/// Managed wrapper for the native NSPredicate; wrappers come from the native side.
	/// </summary>
	public class NSPredicate : NSObject
	{
	}
}
