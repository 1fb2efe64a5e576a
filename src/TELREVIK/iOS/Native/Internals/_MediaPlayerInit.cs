/*
 * Static constructor runs once: core init always, native init and trial check only on a device,
 * then sets the flag other wrappers read.
 */
using System.Runtime.InteropServices;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.Internals
{
	/// @cond hide_in_docs
	internal class _MediaPlayerInit
	{
		internal static bool _initialized = false;
		
		// API
		[DllImport("__Internal")]
		private static extern bool UP_MediaPlayerXT_init();
		
		// INIT
		static _MediaPlayerInit()
		{
			TELREVIK.Core.CoreXT._Init();
			
			if(TELREVIK.Core.CoreXT.IsDevice)
			{
				UP_MediaPlayerXT_init();
				
				CoreXT._CheckTrial();
			}
			
			_initialized = true;
		}
	}
	/// @endcond
}
