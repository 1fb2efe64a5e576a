/*
 * Runs the speech bindings' one-time setup. It always initializes the core layer, but initializes
 * native speech and checks the trial only on a device. It sets _initialized to true either way.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Internals
{
    internal class _SpeechInit
    {
        internal static bool _initialized;
        static _SpeechInit()
        {
            _initialized = false;
            TELREVIK.Core.CoreXT._Init();
            if (TELREVIK.Core.CoreXT.IsDevice)
            {
                UP_SpeechXT_init();
                TELREVIK.Core.CoreXT._CheckTrial();
            }
            _initialized = true;
        }

        [DllImport("__Internal")]
        private extern static bool UP_SpeechXT_init();
    }
}
