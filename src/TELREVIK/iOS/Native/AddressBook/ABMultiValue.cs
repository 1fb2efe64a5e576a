using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS;
using TELREVIK.iOS.Native.CoreFoundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AddressBook {
	/// <summary>
	/// Wraps a native multi-value handle, read by count and then by index.
	/// </summary>
	public class ABMultiValue : CFType {

		/// <summary>
		/// -1 marks an identifier that names no entry.
		/// </summary>
		public const int kABMultiValueInvalidIdentifier = -1;

		#region Native Methods
		[DllImport ("__Internal", EntryPoint="UP_ABMultiValue_ABMultiValueCopyValueAtIndex")]
		protected static extern string UP_ABMultiValue_ABMultiValueCopyValueAtIndex(
			 string multiValue
			,int index
		);

		[DllImport ("__Internal", EntryPoint="UP_ABMultiValue_ABMultiValueGetCount")]
		protected static extern int UP_ABMultiValue_ABMultiValueGetCount(
			 string multiValue
		);

		#endregion

		// Suppress a C# warning that we'll never use the static constructor. That's okay.
#pragma warning disable 169
		static ABMultiValue()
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

		public ABMultiValue( _IosBaseClass._NewHelper helper ) : base( helper ) { }

		public CFType CopyValueAtIndex( int index )
		{
			// The index is forwarded without being checked here against GetCount, so valid indexes
			// are 0 to GetCount() - 1.
			var _retval = UP_ABMultiValue_ABMultiValueCopyValueAtIndex( Uuid, index );
			// Always wrapped as a plain CFType, whatever kind of value is stored.
			return _ObjectCache._Create( typeof( CFType ), _retval ) as CFType;
		}

		public int GetCount()
		{
			return UP_ABMultiValue_ABMultiValueGetCount( Uuid );
		}

	} // class ABMultiValue

} // namespace TELREVIK.iOS.Native.AddressBook
