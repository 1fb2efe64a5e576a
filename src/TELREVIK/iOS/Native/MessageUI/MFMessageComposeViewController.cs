/*
 * Drives a native text message composer: the constructor allocates the native controller and keeps
 * its uuid, and the write-only properties forward this Uuid with a string or serialized array to
 * native setters. Completion arrives through a delegate set on messageComposeDelegate or through
 * the DidFinish event, which lazily creates one adapter delegate per controller and relays its
 * callback to all subscribed handlers.
 */
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Foundation;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using System;

namespace TELREVIK.iOS.Native.MessageUI {
  [Flags]
  public enum MessageComposeResult {
    Cancelled = 0,
    /// <summary>
    /// Sent is bit 0, value 1, and Failed is bit 1, value 2; Cancelled is 0 with no bits set.
    /// </summary>
    Sent      = 1 << 0,
    Failed    = 1 << 1,
  };

public class MFMessageComposeViewController : UINavigationController {
  public const string     TextMessageAvailabilityKey = "__kMFMessageComposeViewControllerTextMessageAvailabilityKey";
  public const string     MFMessageComposeViewControllerTextMessageAvailabilityDidChangeNotification = "__kMFMessageComposeViewControllerTextMessageAvailabilityDidChangeNotification";
    
  public class DidFinishEventArgs : EventArgs {
    public readonly MessageComposeResult result;
    
    public DidFinishEventArgs (MessageComposeResult result) {
      this.result = result;
    }
  }

  /// <summary>
  /// Adapter implementing the abstract DidFinish by raising the event with the controller as sender
  /// and the result wrapped in DidFinishEventArgs.
  /// </summary>
  internal class _MFMessageComposeViewControllerDelegate : MFMessageComposeViewControllerDelegate {
    internal EventHandler<DidFinishEventArgs> _DidFinishHandlers;
    
    public override void DidFinish (MFMessageComposeViewController controller, MessageComposeResult result) {
      if (_DidFinishHandlers != null) {
        _DidFinishHandlers (controller, new DidFinishEventArgs(result));
      }
    }
  }

  /// <summary>
  /// Built on the first DidFinish subscription and reused afterwards, so every handler shares one
  /// native delegate.
  /// </summary>
  MFMessageComposeViewController._MFMessageComposeViewControllerDelegate _messageComposeDelegate = null;
  [DllImport ("__Internal",EntryPoint="UP_MFMessageComposeViewController_canSendText")]
  protected extern static bool UP_MFMessageComposeViewController_canSendText();

  [DllImport ("__Internal",EntryPoint="UP_MFMessageComposeViewController_set_body")]
  protected extern static void UP_MFMessageComposeViewController_set_body(string objUuid,string value);

  [DllImport ("__Internal",EntryPoint="UP_MFMessageComposeViewController_set_messageComposeDelegate")]
  protected extern static void UP_MFMessageComposeViewController_set_messageComposeDelegate(string objUuid,string value);

  [DllImport ("__Internal",EntryPoint="UP_MFMessageComposeViewController_set_recipients")]
  protected extern static void UP_MFMessageComposeViewController_set_recipients(string objUuid,string value);

  static MFMessageComposeViewController() {
    if (!_SocialInit._initialized) {

    }
  }

  public MFMessageComposeViewController() : base (_IosBaseClass._newHelper) {
    string uuid = UP_NSObject_alloc_init ("MFMessageComposeViewController");
    // Null or empty means native allocation failed; the wrapper then has no identity.
    if ((uuid != null) && (uuid.Length > 0)) {
      _Init ("MFMessageComposeViewController", uuid);
    } else {
      _uuid = null; // In case derived class initializes without _newHelper
    }
  }
    
  //--------------------------------------------------------------------------------------
  // Properties
  //--------------------------------------------------------------------------------------
  public virtual string body {
    // Write-only; the body string is passed to native code as given.
    set { UP_MFMessageComposeViewController_set_body(Uuid,value); }
  }

  //--------------------------------------------------------------------------------------
  // Delegates
  //--------------------------------------------------------------------------------------

  public virtual MFMessageComposeViewControllerDelegate messageComposeDelegate {
    // A null delegate is sent as an empty string rather than a uuid.
    set { UP_MFMessageComposeViewController_set_messageComposeDelegate(Uuid,value != null ? value.Uuid : ""); }
  }

  /// <summary>
  /// Invoked when the user has finished with the composer. Adding a handler makes the adapter the
  /// native delegate again, in place of one assigned through messageComposeDelegate.
  /// </summary>
  public event EventHandler<DidFinishEventArgs> DidFinish {
    add {
      if (_messageComposeDelegate == null) {
        _messageComposeDelegate = new _MFMessageComposeViewControllerDelegate();
      }
      // Set again on each add, replacing any delegate assigned earlier through
      // messageComposeDelegate.
      messageComposeDelegate = _messageComposeDelegate;
      _messageComposeDelegate._DidFinishHandlers += value;
    }
    remove {
      // Only the handler list shrinks; the adapter stays as the native delegate and forwards
      // nothing once the list is empty.
      if (_messageComposeDelegate != null) {
        _messageComposeDelegate._DidFinishHandlers -= value;
      }
    }
  }

  public virtual object[] recipients {
    // The recipients array is serialized into a single string for the native setter.
    set { UP_MFMessageComposeViewController_set_recipients(Uuid,_Serializer._Serialize(value)); }
  }
  //--------------------------------------------------------------------------------------
  // Methods
  //--------------------------------------------------------------------------------------
  public static bool CanSendText() {
    return UP_MFMessageComposeViewController_canSendText();
  }
}
}
