/*
 * Lets managed code act as a native mail composer delegate: on setup it checks whether a subclass
 * overrides DidFinish and only then registers a native handler and announces the optional
 * selector, so an instance keeping the empty base method leaves that selector unimplemented.
 * Native callbacks go through a static trampoline that rebuilds controller, result and error on
 * the main thread and calls DidFinish.
 */
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using System.Collections.Generic;
using System;
namespace TELREVIK.iOS.Native.MessageUI {
  public enum MFMailComposeResult {
    /// <summary>
    /// Values start at 0 and step by one, so Saved is 1, Sent 2 and Failed 3; native integers are
    /// mapped onto these values.
    /// </summary>
    Cancelled = 0,
    Saved,
    Sent,
    Failed
  };
  public class MFMailComposeViewControllerDelegate : _IosBaseDelegate {
    Action<MFMailComposeViewController, MFMailComposeResult, NSError> _mailComposeController_didFinishWithResult_error__handler_ref = null;

    [DllImport ("__Internal",EntryPoint="UP_MFMailComposeViewControllerDelegate_set__mailComposeController_didFinishWithResult_error__handler")]
    protected extern static void UP_MFMailComposeViewControllerDelegate_set__mailComposeController_didFinishWithResult_error__handler(string objUuid,string value);

    static MFMailComposeViewControllerDelegate() {
      if (!_SocialInit._initialized) {

      }
    }

    public MFMailComposeViewControllerDelegate () : base (_IosBaseClass._newHelper,"UP_MFMailComposeViewControllerDelegate") {

    }

    private Action<MFMailComposeViewController, MFMailComposeResult, NSError> _mailComposeController_didFinishWithResult_error__handler {
      // Write-only: a non-null Action is stored in the callback cache and its token sent to native
      // code; null sends an empty string.
      set { UP_MFMailComposeViewControllerDelegate_set__mailComposeController_didFinishWithResult_error__handler(Uuid,value != null ? _CallbackCache._Add(_set__mailComposeController_didFinishWithResult_error__handler_value_callback, value, this) : ""); }
    }

    protected override void _InitImplementedMethods() {
      Type thisType = typeof(MFMailComposeViewControllerDelegate);
      List<string> optionalMethodNames = new List<string>();
      base._InitImplementedMethods();
      // Binding this.DidFinish picks the most derived override, so its declaring type differs from
      // this class only when a subclass overrides it; the adapter in MFMailComposeViewController
      // passes this test, a plain instance does not.
      if (new Action<MFMailComposeViewController, MFMailComposeResult, NSError>(this.DidFinish).Method.DeclaringType != thisType) {
        // Keeps the registered Action referenced from this instance.
        _mailComposeController_didFinishWithResult_error__handler_ref = new Action<MFMailComposeViewController, MFMailComposeResult, NSError>(this.DidFinish);
        _mailComposeController_didFinishWithResult_error__handler = _mailComposeController_didFinishWithResult_error__handler_ref;
        optionalMethodNames.Add ("mailComposeController:didFinishWithResult:error:");
      } 
      // Native code is told about optional methods only when at least one was found.
      if (optionalMethodNames.Count > 0) {
        _IosBaseDelegate.UP_ProtocolBase_add_optionals (Uuid,_Serializer._Serialize (optionalMethodNames));
      }
    }
    //--------------------------------------------------------------------------------------
    // Instance Methods
    //--------------------------------------------------------------------------------------
    public virtual void DidFinish(MFMailComposeViewController controller,MFMailComposeResult result,NSError error) { }

    static System.Object _set__mailComposeController_didFinishWithResult_error__handler_value_callback(Delegate _callbackGeneric,Dictionary<string,System.Object> args) {
      CoreXT.RunOnMainThread(()=> {
        Action<MFMailComposeViewController, MFMailComposeResult, NSError> callback = _callbackGeneric as Action<MFMailComposeViewController, MFMailComposeResult, NSError>;
        MFMailComposeViewController controller = _ObjectCache._Create(typeof(MFMailComposeViewController),args["controller"] as string) as MFMailComposeViewController;
        // Enum.ToObject does not check the range: 2 gives Sent, while an integer outside 0 to 3
        // yields an unnamed value.
        MFMailComposeResult result = (MFMailComposeResult)Enum.ToObject(typeof(MFMailComposeResult),args["result"]);
        NSError error = _ObjectCache._Create(typeof(NSError),args["error"] as string) as NSError;
        callback(controller,result,error);
      });
      return null;
    }
  }
}
