/*
 * Sets up GameKit once, on first access to the type: core initialization runs first, then native
 * GameKit setup and the trial check run on devices only. Initialized is set to true on every
 * platform.
 */
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Internals {
	internal class _GameKitInit
	{
		[DllImport("__Internal")]
		static private extern bool UP_GameKitXT_init();
		static internal bool _initialized = false;
		
		static _GameKitInit()
		{
			CoreXT._Init();			
			if (CoreXT.IsDevice)
			{
				UP_GameKitXT_init();
				CoreXT._CheckTrial();
			}
			_initialized = true;
		}
		
	}
}
