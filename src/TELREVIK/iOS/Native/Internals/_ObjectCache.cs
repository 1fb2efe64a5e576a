using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELREVIK.iOS.Native.Internals
{
	/// <summary>
	/// Maps native ids to their live wrappers through weak references.
	/// </summary>
	public static class _ObjectCache
	{
		private static readonly Dictionary<string, WeakReference<_IosBaseClass>> _objects = new Dictionary<string, WeakReference<_IosBaseClass>> ();

		internal static void _Init ()
		{
		}

		/// <summary>
		/// Drops the entries whose wrappers were collected.
		/// </summary>
		internal static void _Gc ()
		{
			lock (_objects) {
				List<string> dead = new List<string> ();
				foreach (var entry in _objects) {
					_IosBaseClass obj;
					if (!entry.Value.TryGetTarget (out obj)) {
						dead.Add (entry.Key);
					}
				}
				foreach (string uuid in dead) {
					_objects.Remove (uuid);
				}
			}
		}

		internal static void _Register (string uuid, _IosBaseClass obj)
		{
			lock (_objects) {
				_objects [uuid] = new WeakReference<_IosBaseClass> (obj);
			}
		}

		/// <summary>
		/// The live wrapper of the id, whatever its type, or null.
		/// </summary>
		internal static _IosBaseClass _Find (string uuid)
		{
			_IosBaseClass obj = null;
			lock (_objects) {
				WeakReference<_IosBaseClass> wr;
				if (uuid != null && _objects.TryGetValue (uuid, out wr)) {
					wr.TryGetTarget (out obj);
				}
			}
			return obj;
		}

		/// <summary>
		/// Returns the live wrapper of the id when it is of the given type; otherwise wraps the id
		/// in a new object of that type without running a constructor. Null or "" gives null, and
		/// so does an abstract type with no live wrapper.
		/// </summary>
		public static object _Create (Type type, string uuid)
		{
			if (uuid == null || uuid.Length == 0) {
				return null;
			}
			lock (_objects) {
				_IosBaseClass obj = _Find (uuid);
				if (obj != null && type.IsInstanceOfType (obj)) {
					return obj;
				}
				if (type.IsAbstract) {
					return null;
				}
				obj = (_IosBaseClass)RuntimeHelpers.GetUninitializedObject (type);
				obj._Init (type.Name, uuid);
				return obj;
			}
		}
	}
}
