/*
 * On first access, sets up CoreXT and, on a device only, the native extras and trial check, then
 * sets _initialized.
 */
using System.Runtime.InteropServices;
using TELREVIK.Core;
using UnityEngine;

namespace TELREVIK.iOS.Native.Internals
{
	internal class _CoreExtrasInit
	{
		[DllImport ("__Internal")] private static extern bool UP_CoreExtrasXT_init ();
		
		static internal bool _initialized = false;

		static _CoreExtrasInit ()
		{
			CoreXT._Init ();
			if (CoreXT.IsDevice) {
				UP_CoreExtrasXT_init ();
				CoreXT._CheckTrial();
			}
			_initialized = true;
		}
	}
}
