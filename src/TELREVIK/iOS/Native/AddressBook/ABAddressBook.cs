/*
 * Wraps a native address book that is identified across the native boundary by a uuid string. Each
 * object argument is passed as its Uuid, or as an empty string when null, and each returned uuid
 * is turned back into a managed wrapper by _ObjectCache._Create. All calls are synchronous except
 * RequestAccess. It registers the managed completion in _CallbackCache together with the static
 * thunk below and hands the resulting key to native code. When native code answers, the thunk
 * reads the "granted" and "error" entries and runs the completion on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS;
using TELREVIK.iOS.Native.CoreFoundation;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AddressBook {
	/// <summary>
	/// No public constructor is declared here, so instances come from the static Create overloads;
	/// instance methods send the inherited Uuid as the book argument.
	/// </summary>
	public class ABAddressBook : CFType {

		public const string ErrorDomain = "ABAddressBookErrorDomain";

		#region Native Methods
		/// <summary>
		/// Returns a serialized payload rather than a uuid; CopyArrayOfAllPeople deserializes it.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="UP_ABAddressBook_ABAddressBookCopyArrayOfAllPeople")]
		protected static extern string UP_ABAddressBook_ABAddressBookCopyArrayOfAllPeople(
			 string addressBook
		);

		/// <summary>
		/// The bool result is returned unchanged to AddRecord's caller.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="UP_ABAddressBook_ABAddressBookAddRecord")]
		protected static extern bool UP_ABAddressBook_ABAddressBookAddRecord(
			 string addressBook
			,string record
			,string error
		);

		[DllImport ("__Internal", EntryPoint="UP_ABAddressBook_ABAddressBookCreate")]
		protected static extern string UP_ABAddressBook_ABAddressBookCreate();

		[DllImport ("__Internal", EntryPoint="UP_ABAddressBook_ABAddressBookCreateWithOptions")]
		protected static extern string UP_ABAddressBook_ABAddressBookCreateWithOptions(
			 string options
			,string error
		);

		/// <summary>
		/// The raw int is cast to ABAuthorizationStatus by GetAuthorizationStatus.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="UP_ABAddressBook_ABAddressBookGetAuthorizationStatus")]
		protected static extern int UP_ABAddressBook_ABAddressBookGetAuthorizationStatus();

		/// <summary>
		/// The completion argument is the key from _CallbackCache._Add, or an empty string when
		/// there is no completion.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="UP_ABAddressBook_ABAddressBookRequestAccessWithCompletion")]
		protected static extern void UP_ABAddressBook_ABAddressBookRequestAccessWithCompletion(
			 string addressBook
			,string completion
		);

		[DllImport ("__Internal", EntryPoint="UP_ABAddressBook_ABAddressBookSave")]
		protected static extern bool UP_ABAddressBook_ABAddressBookSave(
			 string addressBook
			,string error
		);

		#endregion

		// Suppress a C# warning that we'll never use the static constructor. That's okay.
#pragma warning disable 169
		static ABAddressBook()
		{
			// just to ensure that the static constructor of _PersonalInit happens before we register
			// callbacks in our constructor and the calling app's stuff.
			if ( _PersonalInit._initialized ) { }
		} // static constructor
#pragma warning restore 169

		#region callbacks

		#region delegates

		#endregion // delegates

		#region Completion delegates

		// ABAddressBook method completion delegates
		private static _CallbackCache.HelperDelegate _requestAccessHelper;
		#endregion // Completion delegates

		#region _completion_callback methods

		#region Completion _completion_callback methods

		/// <summary>
		/// Native code calls this with the delegate that RequestAccess registered and a dictionary
		/// that must hold both "granted" and "error" keys; a missing key throws when the queued
		/// work runs.
		/// </summary>
		private static object _ABAddressBookRequestAccessWithCompletion_completion_callback( Delegate _callbackGeneric, Dictionary<string, object> args )
		{
			// The work is queued for the main thread and null is returned at once, so the
			// completion always runs after this callback has returned.
			CoreXT.RunOnMainThread( delegate {
				Action<bool, NSError> completion = _callbackGeneric as Action<bool, NSError>;
				// Convert.ChangeType accepts any IConvertible form, e.g. a boxed 1 becomes true; a
				// null value throws because bool is a value type.
				var granted = (bool)Convert.ChangeType(args["granted"], typeof(bool));
				var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
				completion(granted, error);
			} );
			return null;
		}

		#endregion // Completion _completion_callback methods

		#endregion // _completion_callback methods

		#endregion // callbacks

		public static ABAddressBook Create()
		{
			var _retval = UP_ABAddressBook_ABAddressBookCreate();
			return _ObjectCache._Create( typeof( ABAddressBook ), _retval ) as ABAddressBook;
		}

		/// <summary>
		/// The options dictionary is serialized before crossing; a null error is sent as an empty
		/// string.
		/// </summary>
		public static ABAddressBook Create( Dictionary<Object, Object> options, NSError error )
		{
			var _retval = UP_ABAddressBook_ABAddressBookCreateWithOptions( _Serializer._Serialize(options), error == null ? "" : error.Uuid );
			return _ObjectCache._Create( typeof( ABAddressBook ), _retval ) as ABAddressBook;
		}

		public static ABAuthorizationStatus GetAuthorizationStatus()
		{
			var _retval = UP_ABAddressBook_ABAddressBookGetAuthorizationStatus();
			// The cast is unchecked, so an int with no named ABAuthorizationStatus member still
			// comes back as that numeric value.
			return (ABAuthorizationStatus)_retval;
		}

		public object[] CopyArrayOfAllPeople()
		{
			// The as-cast yields null when the deserialized payload is not an object array.
			return _Serializer._Deserialize( UP_ABAddressBook_ABAddressBookCopyArrayOfAllPeople( Uuid ) ) as object[];
		}

		public bool AddRecord( ABRecord record, NSError error )
		{
			return UP_ABAddressBook_ABAddressBookAddRecord( Uuid, record == null ? "" : record.Uuid, error == null ? "" : error.Uuid );
		}

		public void RequestAccess( Action<bool, NSError> completion )
		{
			// With a null completion an empty key is sent and no callback is registered.
			UP_ABAddressBook_ABAddressBookRequestAccessWithCompletion( Uuid, completion == null ? "" : _CallbackCache._Add( _ABAddressBookRequestAccessWithCompletion_completion_callback, completion, this ) );
		}

		public bool Save( NSError error )
		{
			return UP_ABAddressBook_ABAddressBookSave( Uuid, error == null ? "" : error.Uuid );
		}

	} // class ABAddressBook

} // namespace TELREVIK.iOS.Native.AddressBook
