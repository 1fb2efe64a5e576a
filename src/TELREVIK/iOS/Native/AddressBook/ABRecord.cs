using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS;
using TELREVIK.iOS.Native.CoreFoundation;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AddressBook {
	/// <summary>
	/// Wraps a native record handle. Values are read and written by the int property ids defined in
	/// ABPerson.
	/// </summary>
	public class ABRecord : CFType {

		/// <summary>
		/// -1 marks a record id or a property id that names nothing.
		/// </summary>
		public const int kABRecordInvalidID = -1;
		public const int kABPropertyInvalidID = -1;
		/// <summary>
		/// 256 is the single bit 0x100.
		/// </summary>
		public const int kABMultiValueMask = 256;

		#region Native Methods
		[DllImport ("__Internal", EntryPoint="UP_ABRecord_ABRecordCopyCompositeName")]
		protected static extern string UP_ABRecord_ABRecordCopyCompositeName(
			 string record
		);

		[DllImport ("__Internal", EntryPoint="UP_ABRecord_ABRecordCopyValue")]
		protected static extern string UP_ABRecord_ABRecordCopyValue(
			 string record
			,int property
		);

		[DllImport ("__Internal", EntryPoint="UP_ABRecord_ABRecordSetValue")]
		protected static extern bool UP_ABRecord_ABRecordSetValue(
			 string record
			,int property
			,string value
			,string error
		);

		#endregion

		// Suppress a C# warning that we'll never use the static constructor. That's okay.
#pragma warning disable 169
		static ABRecord()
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

		public string CopyCompositeName()
		{
			// Returns the native string directly, with no _ObjectCache wrapping.
			return UP_ABRecord_ABRecordCopyCompositeName( Uuid );
		}

		public CFType CopyValue( int property )
		{
			var _retval = UP_ABRecord_ABRecordCopyValue( Uuid, property );
			// The result is always wrapped as a plain CFType, whatever the property holds.
			return _ObjectCache._Create( typeof( CFType ), _retval ) as CFType;
		}

		public bool SetValue( int property, CFType value, NSError error )
		{
			// A null value or error is sent as an empty string. The native bool result is returned
			// unchanged.
			return UP_ABRecord_ABRecordSetValue( Uuid, property, value == null ? "" : value.Uuid, error == null ? "" : error.Uuid );
		}

	} // class ABRecord

} // namespace TELREVIK.iOS.Native.AddressBook
