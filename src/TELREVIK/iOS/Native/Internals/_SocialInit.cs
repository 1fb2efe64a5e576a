using TELREVIK.Core;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Internals {

/// <summary>
/// Does the one-time native setup. Other classes only read _initialized to make sure this static
/// constructor has run first.
/// </summary>
internal class _SocialInit {
  internal static bool _initialized;

  [DllImport ("__Internal")]
  private extern static bool UP_SocialXT_init ();

  static _SocialInit () {
    _initialized = false;

    // There is no elegant way to precisely ensure that the plugin always initializes BEFORE the any other plugin
    // has a chance to invoke a method. MonoBehaviors have a 'Awake' that typically execute before the first Update
    // but there is no guarantee of this. Static constructors also have no guarantee of execution ordering for statics
    // that are unrelated to the implicit initialization ordering for any particular class.

    // Initialize the core plugin
    Core.CoreXT._Init ();

    // Perform application initialization if there is a real device to interact with
    if (CoreXT.IsDevice) {
      // Native init and the trial check run only on a real device.
      _SocialInit.UP_SocialXT_init ();
      CoreXT._CheckTrial();
    }

    // The flag is set only after the setup steps above have finished.
    _initialized = true;
  }
}

}
