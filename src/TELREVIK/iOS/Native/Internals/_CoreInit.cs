using TELREVIK.Core;

namespace TELREVIK.iOS.Native.Internals
{
	internal class _CoreInit
	{
		static internal bool _initialized = false;

		/// <summary>
		/// CoreXT._Init runs the native init and the trial check itself.
		/// </summary>
		static _CoreInit ()
		{
			CoreXT._Init ();
			_initialized = true;
		}
	}
}
