using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AddressBookUI {
	/// <summary>
	/// Static helper that turns an address dictionary into display text on the native side.
	/// </summary>
	public static class ABAddressFormatting {

		#region Native Methods
		[DllImport ("__Internal", EntryPoint="UP_ABAddressFormatting_ABCreateStringWithAddressDictionary")]
		private static extern string UP_ABAddressFormatting_ABCreateStringWithAddressDictionary(
			 string address
			,bool addCountryName
		);

		#endregion

		// Suppress a C# warning that we'll never use the static constructor. That's okay.
#pragma warning disable 169
		static ABAddressFormatting()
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

		public static string ABCreateString( Dictionary<Object, Object> address, bool addCountryName )
		{
			// The dictionary is serialized before it crosses to native, and addCountryName is
			// passed straight through. The text comes back as a native string.
			return UP_ABAddressFormatting_ABCreateStringWithAddressDictionary( _Serializer._Serialize(address), addCountryName );
		}

	} // class ABAddressFormatting

} // namespace TELREVIK.iOS.Native.AddressBookUI
