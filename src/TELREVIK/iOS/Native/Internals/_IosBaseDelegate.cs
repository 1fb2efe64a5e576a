using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Internals
{
	/// <summary>
	/// Base of the protocol wrappers. The constructor makes the native helper object that
	/// implements the protocol, then lets the subclass wire the methods it implements.
	/// </summary>
	public class _IosBaseDelegate : _IosBaseClass
	{
		[DllImport ("__Internal")]
		protected static extern void UP_ProtocolBase_add_optionals (string objUuid, string selectorsJson);

		protected _IosBaseDelegate (_NewHelper helper, string className) : base(helper)
		{
			string newObj = UP_NSObject_alloc_init (className);
			if (newObj != null && newObj.Length > 0) {
				_Init (className, newObj);
				_InitImplementedMethods ();
			} else {
				_uuid = null;
			}
		}

		/// <summary>
		/// Runs once the native helper exists; overrides register their handlers here.
		/// </summary>
		protected virtual void _InitImplementedMethods ()
		{
		}
	}
}
