/*
 * Performs one-time native store setup in its static constructor, calling native init and the
 * trial check only on a device, then raises _initialized.
 */
using System.Runtime.InteropServices;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.Internals
{
	class _IAPInit
	{
		
		[DllImport("__Internal", EntryPoint="UP_IAPXT_init")]
		private static extern bool UP_IAPXT_init();

		internal static bool _initialized = false;
		static _IAPInit()
		{
			_initialized = false;
			CoreXT._Init();
			
			if (CoreXT.IsDevice) {
				UP_IAPXT_init();
				CoreXT._CheckTrial();
			}
			
			_initialized = true;
		}
	}
}
