using System;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	/// <summary>
	/// An interface to the programmatic key-value protocol for default user preferences.
	/// </summary>
	public partial class NSUserDefaults : NSObject {

		/// <summary>
		/// Reading the flag forces _CoreExtrasInit to initialize before this type is used.
		/// </summary>
		static NSUserDefaults() {
			if (_CoreExtrasInit._initialized) {
			}
		}

		/// <summary>
		/// Returns the shared defaults object.
		/// </summary>
		/// <returns>The shared defaults user object.</returns>
		public static NSUserDefaults StandardUserDefaults() {
			string uuid = UP_NSUserDefaults_standardUserDefaults();

			// The shared defaults object is wrapped through the object cache by its native
			// identifier; "as" yields null if the cached object is of another type.
			return _ObjectCache._Create(typeof(NSUserDefaults), uuid) as NSUserDefaults;
		}

		/// <summary>
		/// Returns the object for the specified key.
		/// </summary>
		/// <returns>Returns the object for the specified key.</returns>
		/// <param name="defaultName">A key in the current user's defaults database.</param>
		public virtual object Object(
			string defaultName
		) {
			// The value is deserialized, so its runtime type follows what was stored; callers must
			// cast.
			return _Serializer._Deserialize(UP_NSUserDefaults_objectForKey_(Uuid, defaultName));
		}

		/// <summary>
		/// Removes the value of the specified default key.
		/// </summary>
		/// <param name="defaultName">The key.</param>
		public virtual void RemoveObject(
			string	defaultName
		) {
			UP_NSUserDefaults_removeObjectForKey_(Uuid, defaultName);
		}

		/// <summary>
		/// Sets a double value for the specified key.
		/// </summary>
		/// <param name="value">The floating-point value.</param>
		/// <param name="defaultName">The key to set.</param>
		public virtual void SetDouble(
			double	value,
			string	defaultName
		) {
			UP_NSUserDefaults_setDouble_forKey_(Uuid, value, defaultName);
		}

		/// <summary>
		/// Sets an int value for the specified key.
		/// </summary>
		/// <param name="value">The int value.</param>
		/// <param name="defaultName">The key to set.</param>
		public virtual void SetInteger(
			int		value,
			string	defaultName
		) {
			// Takes a 32-bit int; use SetObject or SetDouble for values outside that range.
			UP_NSUserDefaults_setInteger_forKey_(Uuid, value, defaultName);
		}

		/// <summary>
		/// Sets a specified value and key.
		/// </summary>
		/// <param name="value">The value to set.</param>
		/// <param name="defaultName">The key to set.</param>
		public virtual void SetObject(
			object	value,
			string	defaultName
		) {
			// The value is converted to the bridge format before crossing, and Object deserializes
			// it again, so a value comes back only in the form the serializer maps it to.
			UP_NSUserDefaults_setObject_forKey_(Uuid, _Serializer._Serialize( value ), defaultName);
		}
		
	}
}
