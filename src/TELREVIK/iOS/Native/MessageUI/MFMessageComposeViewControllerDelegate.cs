/*
 * Base for managed message composer delegates: setup always registers DidFinish with native code
 * through the callback cache, and native replies pass through a static trampoline that rebuilds
 * the controller and result on the main thread before calling it.
 */
using TELREVIK.iOS.Native.UIKit;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;
using System.Collections.Generic;
using System;
namespace TELREVIK.iOS.Native.MessageUI {
  public abstract class MFMessageComposeViewControllerDelegate : _IosBaseDelegate {
    Action<MFMessageComposeViewController, MessageComposeResult> _messageComposeViewController_didFinishWithResult__handler_ref = null;

    [DllImport ("__Internal",EntryPoint="UP_MFMessageComposeViewControllerDelegate_set__messageComposeViewController_didFinishWithResult__handler")]
    protected extern static void UP_MFMessageComposeViewControllerDelegate_set__messageComposeViewController_didFinishWithResult__handler(string objUuid,string value);

    static MFMessageComposeViewControllerDelegate() {
      if (!_SocialInit._initialized) {

      }
    }

    public MFMessageComposeViewControllerDelegate () : base (_IosBaseClass._newHelper,"UP_MFMessageComposeViewControllerDelegate") {

    }

    private Action<MFMessageComposeViewController, MessageComposeResult> _messageComposeViewController_didFinishWithResult__handler {
      // A non-null Action is stored in the callback cache and its token sent; null sends an empty
      // string.
      set { UP_MFMessageComposeViewControllerDelegate_set__messageComposeViewController_didFinishWithResult__handler(Uuid,value != null ? _CallbackCache._Add(_set__messageComposeViewController_didFinishWithResult__handler_value_callback, value, this) : ""); }
    }

    /// <summary>
    /// DidFinish is abstract, so every instance implements it; unlike the mail delegate there is no
    /// override check and no optional-method list is sent.
    /// </summary>
    protected override void _InitImplementedMethods() {
      base._InitImplementedMethods();
      // Kept in a field so this instance holds a reference to the Action it registers.
      _messageComposeViewController_didFinishWithResult__handler_ref = new Action<MFMessageComposeViewController, MessageComposeResult>(DidFinish);
      _messageComposeViewController_didFinishWithResult__handler = _messageComposeViewController_didFinishWithResult__handler_ref;
    }
    //--------------------------------------------------------------------------------------
    // Instance Methods
    //--------------------------------------------------------------------------------------
    public abstract void DidFinish(MFMessageComposeViewController controller,MessageComposeResult result);

    static System.Object _set__messageComposeViewController_didFinishWithResult__handler_value_callback(Delegate _callbackGeneric,Dictionary<string,System.Object> args) {
      CoreXT.RunOnMainThread(()=> {
        Action<MFMessageComposeViewController, MessageComposeResult> callback = _callbackGeneric as Action<MFMessageComposeViewController, MessageComposeResult>;
        MFMessageComposeViewController controller = _ObjectCache._Create(typeof(MFMessageComposeViewController),args["controller"] as string) as MFMessageComposeViewController;
        // Enum.ToObject maps the integer without range checks, so 1 gives Sent, 2 gives Failed and
        // 3 gives Sent together with Failed.
        MessageComposeResult result = (MessageComposeResult)Enum.ToObject(typeof(MessageComposeResult),args["result"]);
        callback(controller,result);
      });
      // Always null; the result reaches the delegate only through the call above.
      return null;
    }
  }
}
