/*
 * Runs one-time native Core Image setup in its static constructor. The other wrappers trigger it
 * by reading _initialized, which makes the runtime finish this constructor first.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Internals
{
	internal class _CoreImageInit
	{
		internal static bool _initialized = false;
	
		[DllImport ("__Internal")]
		private static extern bool UP_CoreImageXT_init();
		
		static _CoreImageInit()
		{
            TELREVIK.Core.CoreXT._Init();
			// The native init and _CheckTrial calls happen only on a device. Elsewhere both are
			// skipped, but _initialized is still set to true.
			if(TELREVIK.Core.CoreXT.IsDevice)
            {
				UP_CoreImageXT_init();
                TELREVIK.Core.CoreXT._CheckTrial();
			}
			_initialized = true;
		}
	}
}
