/*
 * Runs the one-time native setup of the maps bindings in a static constructor: CoreXT._Init first,
 * then UP_MapsXT_init and CoreXT._CheckTrial only on a device, and finally sets _initialized to
 * true.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using UnityEngine;
using TELREVIK.Core;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.CoreGraphics;

namespace TELREVIK.iOS.Native.Internals
{
	// Must be before any class in the same DLL is used...
	class _MapsInit
	{
		internal static bool _initialized;
		
		[DllImport ("__Internal")]
		private static extern bool UP_MapsXT_init();
		
		static _MapsInit ()
		{
			_initialized = false;
			CoreXT._Init();

			if (CoreXT.IsDevice) {
			    UP_MapsXT_init();
			    CoreXT._CheckTrial();
			}
			_initialized = true;
		}
	}
}
