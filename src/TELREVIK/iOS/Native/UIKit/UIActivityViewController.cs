/*
 * Wraps the native share sheet: the constructor serializes the activity items and custom
 * activities, has native code allocate and initialize the controller, and keeps the returned uuid.
 * The completion handler is held in the callback cache, and a static trampoline unpacks the
 * activity type and completion flag on the main thread before calling it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;
using System;

namespace TELREVIK.iOS.Native.UIKit {

public class UIActivityViewController : UIViewController {

  [DllImport ("__Internal",EntryPoint="UP_UIActivityViewController_set_completionHandler")]
  protected extern static void UP_UIActivityViewController_set_completionHandler(string objUuid,string value);

  [DllImport ("__Internal",EntryPoint="UP_UIActivityViewController_set_excludedActivityTypes")]
  protected extern static void UP_UIActivityViewController_set_excludedActivityTypes(string objUuid,string value);

  [DllImport ("__Internal",EntryPoint="UP_UIActivityViewController_alloc_initWithActivityItems_applicationActivities_")]
  protected extern static string UP_UIActivityViewController_alloc_initWithActivityItems_applicationActivities_(string className,string activityItems,string applicationActivities);

  static UIActivityViewController() {
    if (!_SocialInit._initialized) {

    }
  }

  public UIActivityViewController(object[] activityItems,object[] applicationActivities) : base (_IosBaseClass._newHelper) {
    
    string uuid = UP_UIActivityViewController_alloc_initWithActivityItems_applicationActivities_("UIActivityViewController", _Serializer._Serialize(activityItems), _Serializer._Serialize(applicationActivities));
    // A null or empty uuid means native creation failed, leaving the wrapper without identity.
    if ((uuid != null) && (uuid.Length > 0)) {
      _Init ("UIActivityViewController", uuid);
    } else {
      _uuid = null; // In case derived class initializes without _newHelper
    }
  }

  public virtual Action<String, bool> completionHandler {
      // A null handler sends an empty string rather than a callback token.
      set { UP_UIActivityViewController_set_completionHandler(Uuid,value != null ? _CallbackCache._Add(_set_completionHandler_value_callback, value, this) : ""); }
  }

  public virtual object[] excludedActivityTypes {
      // Write-only; the array is serialized into one string before reaching native code.
      set { UP_UIActivityViewController_set_excludedActivityTypes(Uuid,_Serializer._Serialize(value)); }
  }

  private static System.Object _set_completionHandler_value_callback(Delegate _callbackGeneric,Dictionary<string,System.Object> args) {
      CoreXT.RunOnMainThread(()=>{
        Action<string,bool> callback = _callbackGeneric as Action<string, bool>;
        // The as-cast yields null when the reply value is not a string; Convert.ChangeType then
        // turns a non-bool flag such as 1 into true.
        string activityType = args["activityType"] as string;
        bool completed = (bool)Convert.ChangeType(args["completed"],typeof(bool));
        callback(activityType,completed);
      });
    return null;
  }
}

}
