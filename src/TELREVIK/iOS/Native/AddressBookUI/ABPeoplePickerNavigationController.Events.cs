using System;
using TELREVIK.iOS.Native.AddressBook;

namespace TELREVIK.iOS.Native.AddressBookUI {
	public partial class ABPeoplePickerNavigationController {

		/// <summary>
		/// Write-only. Setting a handler or adding a DidCancel handler installs the adapter as the
		/// picker's delegate, replacing one set through peoplePickerDelegate.
		/// </summary>
		public Func<ABPeoplePickerNavigationController, ABRecord, bool> shouldContinueAfterSelectingPersonHandler { set {
				_Hooked()._ShouldContinueAfterSelectingPersonHandler = value;
			} }

		public Func<ABPeoplePickerNavigationController, ABRecord, int, int, bool> shouldContinueAfterSelectingPersonWithPropertyAndIdentifierHandler { set {
				_Hooked()._ShouldContinueAfterSelectingPersonWithPropertyAndIdentifierHandler = value;
			} }

		public event EventHandler<EventArgs> DidCancel {
			add { _Hooked()._DidCancelHandlers += value; }
			remove { if ( _peoplePickerDelegate != null ) _peoplePickerDelegate._DidCancelHandlers -= value; }
		}

		private _ABPeoplePickerNavigationControllerDelegate _Hooked()
		{
			if ( _peoplePickerDelegate == null )
				_peoplePickerDelegate = new _ABPeoplePickerNavigationControllerDelegate();
			// peoplePickerDelegate cannot be read back, so the adapter is set again each time.
			peoplePickerDelegate = _peoplePickerDelegate;
			return _peoplePickerDelegate;
		}

	} // class ABPeoplePickerNavigationController

} // namespace TELREVIK.iOS.Native.AddressBookUI
