/*
 * Wraps the native ubiquitous key-value store: DefaultStore builds the wrapper from a native Uuid,
 * and every read, write and Synchronize call forwards that Uuid with the key. Reads pass through
 * _Serializer._Deserialize, while setters send typed values directly. External changes reach the
 * DidChangeExternally event through the default notification center.
 */
using System;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	public partial class NSUbiquitousKeyValueStore : NSObject {

		static NSUbiquitousKeyValueStore() {
			if (_CoreExtrasInit._initialized) {
			}
		}

		public event EventHandler<NSNotificationEventArgs> DidChangeExternally {
			add {
				// Subscribes with this store as the observed object; remove uses the same
				// notification name, object and handler.
				NSNotificationCenter.DefaultCenter().AddObserver(NSUbiquitousKeyValueStoreDidChangeExternallyNotification, this, value);
			}
			remove {
				NSNotificationCenter.DefaultCenter().RemoveObserver(NSUbiquitousKeyValueStoreDidChangeExternallyNotification, this, value);
			}
		}

		public static NSUbiquitousKeyValueStore DefaultStore() {
			string uuid = UP_NSUbiquitousKeyValueStore_defaultStore();

			return _ObjectCache._Create(typeof(NSUbiquitousKeyValueStore), uuid) as NSUbiquitousKeyValueStore;
		}
		
		public virtual Dictionary<object, object> DictionaryRepresentation() {
			// The as cast yields null when the deserialized result is not a Dictionary<object,
			// object>, and also when it is null.
			return _Serializer._Deserialize(UP_NSUbiquitousKeyValueStore_dictionaryRepresentation(Uuid)) as Dictionary<object, object>;
		}
		
		public virtual object Object(
			string	aKey
		) {
			// Unlike the typed setters, this read is untyped, so callers cast the deserialized
			// object themselves.
			return _Serializer._Deserialize(UP_NSUbiquitousKeyValueStore_objectForKey_(Uuid, aKey));
		}
		
		public virtual void RemoveObject(
			string	aKey
		) {
			UP_NSUbiquitousKeyValueStore_removeObjectForKey_(Uuid, aKey);
		}
		
		public virtual void SetDouble(
			double	value,
			string	aKey
		) {
			UP_NSUbiquitousKeyValueStore_setDouble_forKey_(Uuid, value, aKey);
		}
		
		public virtual void SetLongLong(
			Int64	value,
			string	aKey
		) {
			UP_NSUbiquitousKeyValueStore_setLongLong_forKey_(Uuid, value, aKey);
		}
		
		public virtual void SetString(
			string	aString,
			string	aKey
		) {
			UP_NSUbiquitousKeyValueStore_setString_forKey_(Uuid, aString, aKey);
		}
		
		public virtual bool Synchronize() {
			return UP_NSUbiquitousKeyValueStore_synchronize(Uuid);
		}
		
	}
}
