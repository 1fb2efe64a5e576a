/*
 * Its static constructor runs once: CoreXT._Init always, native init and _CheckTrial only when
 * CoreXT.IsDevice is true, then it sets _initialized to true.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Internals
{

internal class _PersonalInit
{
	internal static bool _initialized = false;

	[DllImport("__Internal")]
	private static extern bool UP_PersonalXT_init();

	static _PersonalInit()
	{
		_initialized = false;
		TELREVIK.Core.CoreXT._Init();
		if (TELREVIK.Core.CoreXT.IsDevice)
		{
			UP_PersonalXT_init();
			TELREVIK.Core.CoreXT._CheckTrial();
		}
		_initialized = true;
	}

}

}
