/*
 * Bridges the native account store: the constructor allocates a native store and keeps its uuid,
 * then lookups pass that Uuid plus arguments to native entry points and turn the returned strings
 * back into wrappers or deserialized arrays. Access requests register the completion Action in the
 * callback cache and hand native code a token; a static trampoline later unpacks the reply on the
 * main thread and calls the Action.
 */
using TELREVIK.iOS.Native.Foundation;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;
using System.Runtime.InteropServices;
using System;

namespace TELREVIK.iOS.Native.Accounts {

public class ACAccountStore : NSObject {
  public const string    ACFacebookAppIdKey = "ACFacebookAppIdKey";
  public const string    ACFacebookPermissionsKey = "ACFacebookPermissionsKey";
  public const string    ACFacebookAudienceKey = "ACFacebookAudienceKey";
  public const string    ACFacebookAudienceEveryone = "everyone";
  public const string    ACFacebookAudienceFriends = "friends";
  public const string    ACFacebookAudienceOnlyMe = "me";
  public const string    ACAccountStoreDidChangeNotification = "ACAccountStoreDidChangeNotification";

  [DllImport ("__Internal",EntryPoint="UP_ACAccountStore_accountsWithAccountType_")]
  protected extern static string UP_ACAccountStore_accountsWithAccountType_(string objUuid,string accountType);

  [DllImport ("__Internal",EntryPoint="UP_ACAccountStore_accountTypeWithAccountTypeIdentifier_")]
  protected extern static string UP_ACAccountStore_accountTypeWithAccountTypeIdentifier_(string objUuid,string typeIdentifier);

  [DllImport ("__Internal",EntryPoint="UP_ACAccountStore_requestAccessToAccountsWithType_options_completion_")]
  protected extern static void UP_ACAccountStore_requestAccessToAccountsWithType_options_completion_(string objUuid,string accountType,string options,string completion);

  static ACAccountStore() {
    if (!_SocialInit._initialized) {

    }
  }

  public ACAccountStore() : base (_IosBaseClass._newHelper) {
    string uuid = UP_NSObject_alloc_init ("ACAccountStore");
    // A null or empty uuid means native allocation failed, so no identity is initialized.
    if ((uuid != null) && (uuid.Length > 0)) {
      _Init ("ACAccountStore", uuid);
    } else {
      _uuid = null; // In case derived class initializes without _newHelper
    }
  }

  //--------------------------------------------------------------------------------------
  // Methods
  //--------------------------------------------------------------------------------------

  public virtual object[] FindAccounts(ACAccountType accountType) {
    // A null accountType is sent as an empty string; if the deserialized value is not an object
    // array, the as-cast returns null.
    return _Serializer._Deserialize(UP_ACAccountStore_accountsWithAccountType_(Uuid,accountType != null ? accountType.Uuid : "")) as object[];
  }

  public virtual ACAccountType FindAccountType(string typeIdentifier) {
    
    string uuid = UP_ACAccountStore_accountTypeWithAccountTypeIdentifier_(Uuid,typeIdentifier);
    return _ObjectCache._Create(typeof(ACAccountType),uuid) as ACAccountType;
    
  }

  public virtual void RequestAccessToAccounts(ACAccountType accountType,Dictionary<object, object> options,Action<bool,NSError> completion) {
    
    // The options dictionary is serialized to one string; a null completion sends an empty token,
    // so native code is given nothing to call back.
    UP_ACAccountStore_requestAccessToAccountsWithType_options_completion_(Uuid,accountType != null ? accountType.Uuid : "",_Serializer._Serialize(options),completion != null ? _CallbackCache._Add(_requestAccessToAccountsWithType_options_completion__completion_callback, completion, this) : "");
  }

  static System.Object _requestAccessToAccountsWithType_options_completion__completion_callback(Delegate _callbackGeneric,Dictionary<string, System.Object> args) {
    CoreXT.RunOnMainThread (() => {
      Action<bool, NSError> callback = _callbackGeneric as Action<bool, NSError>;
      // Convert.ChangeType accepts a non-bool reply value, for example an integer 1 becomes true
      // and 0 becomes false.
      bool granted = (bool)Convert.ChangeType(args["granted"],typeof(bool));
      NSError error = _ObjectCache._Create(typeof(NSError),args["error"] as string) as NSError;
      callback.Invoke(granted, error);
    });
    // The return value is always null; the outcome reaches the caller only through the Action.
    return null;
  }

}

}
