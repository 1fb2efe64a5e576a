/*
 * Drives a native mail composer from managed code: the constructor allocates the native controller
 * and keeps its uuid, and each setter or method forwards that Uuid and its arguments to one native
 * entry point, serializing arrays and passing wrapped objects by their own uuid. Completion is
 * reported either through a delegate object set on mailComposeDelegate or through the DidFinish
 * event, which lazily creates one adapter delegate per controller and fans its single callback out
 * to every subscribed handler.
 */
using System;
using TELREVIK.iOS.Native.Foundation;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.MessageUI {

public class MFMailComposeViewController : UINavigationController {
  public const string     MFMailComposeErrorDomain = "MFMailComposeErrorDomain";
    
  public class DidFinishEventArgs : EventArgs {
    public readonly MFMailComposeResult result;
    public readonly NSError error;
    
    public DidFinishEventArgs (MFMailComposeResult result, NSError error) {
      this.result = result;
      this.error = error;
    }
  }

  /// <summary>
  /// Adapter that overrides DidFinish and repackages the native callback as an event, with the
  /// controller as sender.
  /// </summary>
  internal class _MFMailComposeViewControllerDelegate : MFMailComposeViewControllerDelegate {

    internal EventHandler<DidFinishEventArgs> _DidFinishHandlers;
    
    public override void DidFinish (MFMailComposeViewController controller, MFMailComposeResult result, NSError error) {
      if (_DidFinishHandlers != null) {
        _DidFinishHandlers (controller, new DidFinishEventArgs(result,error));
      }
    }
  }

  /// <summary>
  /// Created on the first DidFinish subscription and reused for later ones, so all handlers share
  /// one native delegate.
  /// </summary>
  MFMailComposeViewController._MFMailComposeViewControllerDelegate _mailComposeDelegate = null;
  [DllImport ("__Internal",EntryPoint="UP_MFMailComposeViewController_canSendMail")]
  protected extern static bool UP_MFMailComposeViewController_canSendMail();

  [DllImport ("__Internal",EntryPoint="UP_MFMailComposeViewController_set_mailComposeDelegate")]
  protected extern static void UP_MFMailComposeViewController_set_mailComposeDelegate(string objUuid,string value);

  [DllImport ("__Internal",EntryPoint="UP_MFMailComposeViewController_addAttachmentData_mimeType_fileName_")]
  protected extern static void UP_MFMailComposeViewController_addAttachmentData_mimeType_fileName_(string objUuid,string attachment,string mimeType,string filename);

  [DllImport ("__Internal",EntryPoint="UP_MFMailComposeViewController_setMessageBody_isHTML_")]
  protected extern static void UP_MFMailComposeViewController_setMessageBody_isHTML_(string objUuid,string body,bool isHTML);

  [DllImport ("__Internal",EntryPoint="UP_MFMailComposeViewController_setSubject_")]
  protected extern static void UP_MFMailComposeViewController_setSubject_(string objUuid,string subject);

  [DllImport ("__Internal",EntryPoint="UP_MFMailComposeViewController_setToRecipients_")]
  protected extern static void UP_MFMailComposeViewController_setToRecipients_(string objUuid,string toRecipients);

  static MFMailComposeViewController() {
    if (!_SocialInit._initialized) {

    }
  }

  public MFMailComposeViewController() : base (_IosBaseClass._newHelper) {
    string uuid = UP_NSObject_alloc_init ("MFMailComposeViewController");
    // A null or empty uuid means the native allocation failed, so no identity is initialized.
    if ((uuid != null) && (uuid.Length > 0)) {
      _Init ("MFMailComposeViewController", uuid);
    } else {
      _uuid = null; // In case derived class initializes without _newHelper
    }
  }
    
  //--------------------------------------------------------------------------------------
  // Delegates
  //--------------------------------------------------------------------------------------

  public virtual MFMailComposeViewControllerDelegate mailComposeDelegate {
    // Write-only; a null value is sent as an empty string instead of a uuid.
    set { UP_MFMailComposeViewController_set_mailComposeDelegate(Uuid,value != null ? value.Uuid : ""); }
  }

  /// <summary>
  /// Invoked when the user has finished with the composer. Adding a handler makes the adapter the
  /// native delegate again, in place of one assigned through mailComposeDelegate.
  /// </summary>
  public event EventHandler<DidFinishEventArgs> DidFinish {
    add {
      if (_mailComposeDelegate == null) {
        _mailComposeDelegate = new _MFMailComposeViewControllerDelegate();
      }
      // Reassigned on every add, so a delegate set earlier through mailComposeDelegate is replaced
      // even when the adapter already exists.
      mailComposeDelegate = _mailComposeDelegate;
      _mailComposeDelegate._DidFinishHandlers += value;
    }
    remove {
      // Removing handlers leaves the adapter in place as the native delegate; with no handlers
      // left it forwards nothing.
      if (_mailComposeDelegate != null) {
        _mailComposeDelegate._DidFinishHandlers -= value;
      }
    }
  }

  //--------------------------------------------------------------------------------------
  // Methods
  //--------------------------------------------------------------------------------------
  public static bool CanSendMail() {
    return UP_MFMailComposeViewController_canSendMail();
  }

  public virtual void AddAttachmentData(NSData attachment,string mimeType,string filename) {
    // A null attachment is passed as an empty string; the MIME type and file name go through
    // unchanged.
    UP_MFMailComposeViewController_addAttachmentData_mimeType_fileName_(Uuid,attachment != null ? attachment.Uuid : "",mimeType,filename);
  }

  public virtual void SetMessageBody(string body,bool isHTML) {
    UP_MFMailComposeViewController_setMessageBody_isHTML_(Uuid,body,isHTML);
  }

  public virtual void SetSubject(string subject) {
    UP_MFMailComposeViewController_setSubject_(Uuid,subject);
  }

  public virtual void SetToRecipients(object[] toRecipients) {
    // The recipient array is serialized into one string before crossing into native code.
    UP_MFMailComposeViewController_setToRecipients_(Uuid,_Serializer._Serialize(toRecipients));
  }

}

}
