/*
 * Wraps a native people-picker controller and the delegate protocol it calls back through. The
 * controller is created natively by class name and gets its delegate by passing the delegate's
 * Uuid. A subclass of the abstract ABPeoplePickerNavigationControllerDelegate implements three
 * methods. _InitImplementedMethods turns each override into a delegate, keeps it in a _ref field
 * and assigns it to a write-only property. That property registers it in _CallbackCache with a
 * static thunk and gives the key to native code. On a call from native code the thunk rebuilds
 * wrappers from uuid strings and invokes the handler. The two selection thunks return the
 * serialized bool synchronously; the cancel thunk defers to the main thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS;
using TELREVIK.iOS.Native.AddressBook;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.AddressBookUI {
	public partial class ABPeoplePickerNavigationController : UINavigationController {

		private _ABPeoplePickerNavigationControllerDelegate _peoplePickerDelegate;

		#region Native Methods
		[DllImport ("__Internal", EntryPoint="UP_ABPeoplePickerNavigationController_set_peoplePickerDelegate")]
		protected static extern void UP_ABPeoplePickerNavigationController_set_peoplePickerDelegate(
			 string objUuid
			,string value
		);

		#endregion

		// Suppress a C# warning that we'll never use the static constructor. That's okay.
#pragma warning disable 169
		static ABPeoplePickerNavigationController()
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

		#endregion // Completion delegates

		#region _completion_callback methods

		#region Completion _completion_callback methods

		// no completionhandlers with code

		#endregion // Completion _completion_callback methods

		#endregion // _completion_callback methods

		#endregion // callbacks

		public ABPeoplePickerNavigationController() : base( _IosBaseClass._newHelper )
		{
			// Native allocation is keyed by the class-name string and returns the new object's
			// uuid.
			var _retval = UP_NSObject_alloc_init( "ABPeoplePickerNavigationController" );
			// A null or empty uuid means no native object was made; the wrapper is left with a
			// null _uuid instead of throwing.
			if ( _retval != null && _retval.Length > 0 )
				_Init( "ABPeoplePickerNavigationController", _retval );
			else
				_uuid = null;
		}

		/// <summary>
		/// Write-only: there is no getter, so the assigned delegate cannot be read back through
		/// this property.
		/// </summary>
		public virtual ABPeoplePickerNavigationControllerDelegate peoplePickerDelegate { set {
				// Assigning null sends an empty string, which clears the native delegate.
				UP_ABPeoplePickerNavigationController_set_peoplePickerDelegate( Uuid, value == null ? "" : value.Uuid );
			} }

		/// <summary>
		/// Concrete adapter that forwards each delegate method to a settable handler field, so
		/// callers can supply lambdas instead of subclassing.
		/// </summary>
		internal class _ABPeoplePickerNavigationControllerDelegate : ABPeoplePickerNavigationControllerDelegate {

			internal Func<ABPeoplePickerNavigationController, ABRecord, bool> _ShouldContinueAfterSelectingPersonHandler;

			internal Func<ABPeoplePickerNavigationController, ABRecord, int, int, bool> _ShouldContinueAfterSelectingPersonWithPropertyAndIdentifierHandler;

			internal EventHandler<EventArgs> _DidCancelHandlers;

			/// <summary>
			/// Returns false when no handler is set; otherwise the handler's answer is passed
			/// straight back.
			/// </summary>
			public override bool ShouldContinueAfterSelectingPerson( ABPeoplePickerNavigationController peoplePicker, ABRecord person )
			{
				if ( _ShouldContinueAfterSelectingPersonHandler != null ) {
					return _ShouldContinueAfterSelectingPersonHandler( peoplePicker, person );
				}
				return false;
			}

			/// <summary>
			/// Same rule as above: false when no handler is set.
			/// </summary>
			public override bool ShouldContinueAfterSelectingPersonWithPropertyAndIdentifier( ABPeoplePickerNavigationController peoplePicker, ABRecord person, int property, int identifier )
			{
				if ( _ShouldContinueAfterSelectingPersonWithPropertyAndIdentifierHandler != null ) {
					return _ShouldContinueAfterSelectingPersonWithPropertyAndIdentifierHandler( peoplePicker, person, property, identifier );
				}
				return false;
			}

			public override void DidCancel( ABPeoplePickerNavigationController peoplePicker )
			{
				// EventHandler is multicast, so every subscribed handler runs, each receiving
				// EventArgs.Empty; with none subscribed the call does nothing.
				if ( _DidCancelHandlers != null ) {
					_DidCancelHandlers( peoplePicker, EventArgs.Empty );
				}
			}
		} // _ABPeoplePickerNavigationControllerDelegate

	} // class ABPeoplePickerNavigationController

	/// <summary>
	/// Subclasses must implement all three abstract methods; the base class wires them to native
	/// code in _InitImplementedMethods.
	/// </summary>
	public abstract class ABPeoplePickerNavigationControllerDelegate : _IosBaseDelegate {
		/// <summary>
		/// These _ref fields hold the delegates built from the overrides so they stay reachable as
		/// long as this object; the write-only setters below keep no reference themselves.
		/// </summary>
		private Func<ABPeoplePickerNavigationController, ABRecord, bool> _peoplePickerNavigationController_shouldContinueAfterSelectingPerson__handler_ref;
		private Func<ABPeoplePickerNavigationController, ABRecord, int, int, bool> _peoplePickerNavigationController_shouldContinueAfterSelectingPerson_property_identifier__handler_ref;
		private Action<ABPeoplePickerNavigationController> _peoplePickerNavigationControllerDidCancel__handler_ref;

		/// <summary>
		/// Each native setter takes this delegate's uuid and a _CallbackCache key, or an empty
		/// string to clear that handler.
		/// </summary>
		[DllImport ("__Internal", EntryPoint="UP_ABPeoplePickerNavigationControllerDelegate_set__peoplePickerNavigationController_shouldContinueAfterSelectingPerson__handler")]
		protected static extern void UP_ABPeoplePickerNavigationControllerDelegate_set__peoplePickerNavigationController_shouldContinueAfterSelectingPerson__handler(
			 string objUuid
			,string value
		);

		[DllImport ("__Internal", EntryPoint="UP_ABPeoplePickerNavigationControllerDelegate_set__peoplePickerNavigationController_shouldContinueAfterSelectingPerson_property_identifier__handler")]
		protected static extern void UP_ABPeoplePickerNavigationControllerDelegate_set__peoplePickerNavigationController_shouldContinueAfterSelectingPerson_property_identifier__handler(
			 string objUuid
			,string value
		);

		[DllImport ("__Internal", EntryPoint="UP_ABPeoplePickerNavigationControllerDelegate_set__peoplePickerNavigationControllerDidCancel__handler")]
		protected static extern void UP_ABPeoplePickerNavigationControllerDelegate_set__peoplePickerNavigationControllerDidCancel__handler(
			 string objUuid
			,string value
		);

		// Delegate methods
		#region non-empty Delegate methods
		public abstract bool ShouldContinueAfterSelectingPerson( ABPeoplePickerNavigationController peoplePicker, ABRecord person );
		/// <summary>
		/// property and identifier arrive as ints converted from the native argument dictionary in
		/// the thunk below.
		/// </summary>
		public abstract bool ShouldContinueAfterSelectingPersonWithPropertyAndIdentifier( ABPeoplePickerNavigationController peoplePicker, ABRecord person, int property, int identifier );
		public abstract void DidCancel( ABPeoplePickerNavigationController peoplePicker );
		#endregion // non-empty Delegate methods
		// Suppress a C# warning that we'll never use the static constructor. That's okay.
#pragma warning disable 169
		static ABPeoplePickerNavigationControllerDelegate()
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

		#endregion // Completion delegates

		#region _completion_callback methods

		#region Completion _completion_callback methods

		// no completionhandlers with code

		#endregion // Completion _completion_callback methods

		#region non-empty interface method _completion_callback
		// ABPeoplePickerNavigationControllerDelegate delegate callbacks
		private static _CallbackCache.HelperDelegate _shouldContinueAfterSelectingPersonHelper;

		private static _CallbackCache.HelperDelegate _shouldContinueAfterSelectingPersonWithPropertyHelper;

		private static _CallbackCache.HelperDelegate _didCancelHelper;
		#endregion // non-empty interface method _completion_callback

		#region non-empty interface method _callback methods
		/// <summary>
		/// Runs on the calling thread rather than the main thread because native code needs the
		/// bool result; it is serialized with _Serializer before being returned.
		/// </summary>
		private static object _set__peoplePickerNavigationController_shouldContinueAfterSelectingPerson__handler_value_callback( Delegate _callbackGeneric, Dictionary<string, object> args )
		{
			var value = _callbackGeneric as Func<ABPeoplePickerNavigationController, ABRecord, bool>;
			// args must hold "peoplePicker" and "person"; each uuid string is mapped to its
			// wrapper through _ObjectCache.
			var peoplePicker = _ObjectCache._Create(typeof(ABPeoplePickerNavigationController), args["peoplePicker"] as string) as ABPeoplePickerNavigationController;
			var person = _ObjectCache._Create(typeof(ABRecord), args["person"] as string) as ABRecord;
			return _Serializer._Serialize( value( peoplePicker, person ) );
		}

		private static object _set__peoplePickerNavigationController_shouldContinueAfterSelectingPerson_property_identifier__handler_value_callback( Delegate _callbackGeneric, Dictionary<string, object> args )
		{
			var value = _callbackGeneric as Func<ABPeoplePickerNavigationController, ABRecord, int, int, bool>;
			var peoplePicker = _ObjectCache._Create(typeof(ABPeoplePickerNavigationController), args["peoplePicker"] as string) as ABPeoplePickerNavigationController;
			var person = _ObjectCache._Create(typeof(ABRecord), args["person"] as string) as ABRecord;
			// Convert.ChangeType accepts any IConvertible form, e.g. a boxed long 3 becomes int 3;
			// a value outside the int range throws OverflowException.
			var property = (int)Convert.ChangeType(args["property"], typeof(int));
			var identifier = (int)Convert.ChangeType(args["identifier"], typeof(int));
			return _Serializer._Serialize( value( peoplePicker, person, property, identifier ) );
		}

		/// <summary>
		/// Cancel has no result to report, so the handler is queued for the main thread and null is
		/// returned at once.
		/// </summary>
		private static object _set__peoplePickerNavigationControllerDidCancel__handler_value_callback( Delegate _callbackGeneric, Dictionary<string, object> args )
		{
			CoreXT.RunOnMainThread( delegate {
				var value = _callbackGeneric as Action<ABPeoplePickerNavigationController>;
				var peoplePicker = _ObjectCache._Create(typeof(ABPeoplePickerNavigationController), args["peoplePicker"] as string) as ABPeoplePickerNavigationController;
				value( peoplePicker );
			} );
			return null;
		}
		#endregion // non-empty interface method _callback methods

		#endregion // _completion_callback methods

		#endregion // callbacks

		/// <summary>
		/// The second base argument names the native class that backs this delegate.
		/// </summary>
		public ABPeoplePickerNavigationControllerDelegate() : base( _IosBaseClass._newHelper, "UP_ABPeoplePickerNavigationControllerDelegate" )
		{
		}

		/// <summary>
		/// Setting a handler calls _CallbackCache._Add with the matching static thunk and this
		/// delegate, then passes the returned key to native code; null sends an empty string.
		/// </summary>
		private Func<ABPeoplePickerNavigationController, ABRecord, bool> _peoplePickerNavigationController_shouldContinueAfterSelectingPerson__handler { set {
				UP_ABPeoplePickerNavigationControllerDelegate_set__peoplePickerNavigationController_shouldContinueAfterSelectingPerson__handler( Uuid, value == null ? "" : _CallbackCache._Add( _set__peoplePickerNavigationController_shouldContinueAfterSelectingPerson__handler_value_callback, value, this ) );
			} }

		private Func<ABPeoplePickerNavigationController, ABRecord, int, int, bool> _peoplePickerNavigationController_shouldContinueAfterSelectingPerson_property_identifier__handler { set {
				UP_ABPeoplePickerNavigationControllerDelegate_set__peoplePickerNavigationController_shouldContinueAfterSelectingPerson_property_identifier__handler( Uuid, value == null ? "" : _CallbackCache._Add( _set__peoplePickerNavigationController_shouldContinueAfterSelectingPerson_property_identifier__handler_value_callback, value, this ) );
			} }

		private Action<ABPeoplePickerNavigationController> _peoplePickerNavigationControllerDidCancel__handler { set {
				UP_ABPeoplePickerNavigationControllerDelegate_set__peoplePickerNavigationControllerDidCancel__handler( Uuid, value == null ? "" : _CallbackCache._Add( _set__peoplePickerNavigationControllerDidCancel__handler_value_callback, value, this ) );
			} }

		/// <summary>
		/// Calls base first, then for each handler stores the override in its _ref field before
		/// assigning the setter, so the delegate is already held by a field when it is registered.
		/// Each call invokes _CallbackCache._Add once per handler.
		/// </summary>
		protected override void _InitImplementedMethods()
		{
			base._InitImplementedMethods();
			_peoplePickerNavigationController_shouldContinueAfterSelectingPerson__handler_ref = ShouldContinueAfterSelectingPerson;
			_peoplePickerNavigationController_shouldContinueAfterSelectingPerson__handler = _peoplePickerNavigationController_shouldContinueAfterSelectingPerson__handler_ref;
			_peoplePickerNavigationController_shouldContinueAfterSelectingPerson_property_identifier__handler_ref = ShouldContinueAfterSelectingPersonWithPropertyAndIdentifier;
			_peoplePickerNavigationController_shouldContinueAfterSelectingPerson_property_identifier__handler = _peoplePickerNavigationController_shouldContinueAfterSelectingPerson_property_identifier__handler_ref;
			_peoplePickerNavigationControllerDidCancel__handler_ref = DidCancel;
			_peoplePickerNavigationControllerDidCancel__handler = _peoplePickerNavigationControllerDidCancel__handler_ref;
		}
	} // class ABPeoplePickerNavigationControllerDelegate

} // namespace TELREVIK.iOS.Native.AddressBookUI
