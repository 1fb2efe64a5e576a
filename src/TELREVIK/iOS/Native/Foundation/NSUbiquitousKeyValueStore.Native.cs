/*
 * Declares the native entry points behind the iCloud key-value store wrapper. They get the default
 * store, read all contents or one key, remove a key, set doubles, 64-bit integers and strings, and
 * synchronize. Every call except the first names the store by its native id, the objUuid held by
 * _IosBaseClass.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	public partial class NSUbiquitousKeyValueStore : NSObject {

		/// <summary>
		/// The value is the native notification name spelled exactly as the constant's own name.
		/// </summary>
		public const string NSUbiquitousKeyValueStoreDidChangeExternallyNotification = "NSUbiquitousKeyValueStoreDidChangeExternallyNotification";

		[DllImport ("__Internal")]
		private static extern string UP_NSUbiquitousKeyValueStore_defaultStore();
		[DllImport ("__Internal")]
		private static extern string UP_NSUbiquitousKeyValueStore_dictionaryRepresentation(string objUuid);
		[DllImport ("__Internal")]
		private static extern string UP_NSUbiquitousKeyValueStore_objectForKey_(string objUuid, string aKey);
		[DllImport ("__Internal")]
		private static extern void UP_NSUbiquitousKeyValueStore_removeObjectForKey_(string objUuid, string aKey);
		[DllImport ("__Internal")]
		private static extern void UP_NSUbiquitousKeyValueStore_setDouble_forKey_(string objUuid, double value, string aKey);
		[DllImport ("__Internal")]
		private static extern void UP_NSUbiquitousKeyValueStore_setLongLong_forKey_(string objUuid, Int64 value, string aKey);
		[DllImport ("__Internal")]
		private static extern void UP_NSUbiquitousKeyValueStore_setString_forKey_(string objUuid, string aString, string aKey);
		[DllImport ("__Internal")]
		private static extern bool UP_NSUbiquitousKeyValueStore_synchronize(string objUuid);

		/// <summary>
		/// Passes the marker on to a base constructor that allocates nothing, so the object has no
		/// id until _Init runs.
		/// </summary>
		public NSUbiquitousKeyValueStore(_IosBaseClass._NewHelper helper) : base(helper) {
		}
	}
}
