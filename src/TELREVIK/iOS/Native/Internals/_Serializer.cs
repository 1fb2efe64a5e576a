/*
 * Converts values to and from the JSON text that crosses to native code. _Serialize walks a value
 * through _Write, which takes the first matching case in a fixed order, and emits UTF-8 JSON.
 * _Deserialize parses text and _Read rebuilds it. __ref objects turn back into wrappers through
 * _ObjectCache, and __struct objects into struct instances whose type _FindType looks up by simple
 * name and caches in _types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace TELREVIK.iOS.Native.Internals
{
	/// <summary>
	/// The JSON that crosses to native. Plain JSON for strings, numbers, bools, null, arrays and
	/// dictionaries; {"__ref":id,"__class":name} for a wrapper, {"__struct":name,field:value...}
	/// for a struct and {"__date":seconds since 1970 UTC} for a date.
	/// </summary>
	public static class _Serializer
	{
		/// <summary>
		/// Maps a simple name to its type, so each found name scans the loaded assemblies once;
		/// names that are not found are searched again every time.
		/// </summary>
		private static readonly Dictionary<string, Type> _types = new Dictionary<string, Type> ();

		public static string _Serialize (object value)
		{
			using (MemoryStream stream = new MemoryStream ()) {
				// Disposing the writer flushes it, which must happen before the stream is read
				// below, or buffered output would be missing.
				using (Utf8JsonWriter writer = new Utf8JsonWriter (stream)) {
					_Write (writer, value);
				}
				return Encoding.UTF8.GetString (stream.ToArray ());
			}
		}

		private static void _Write (Utf8JsonWriter w, object value)
		{
			if (value == null) {
				w.WriteNullValue ();
			} else if (value is string) {
				w.WriteStringValue ((string)value);
			} else if (value is bool) {
				w.WriteBooleanValue ((bool)value);
			} else if (value is Enum) {
				w.WriteNumberValue (Convert.ToInt64 (value));
			} else if (value is float || value is double || value is decimal) {
				w.WriteNumberValue (Convert.ToDouble (value));
			} else if (value is ulong) {
				w.WriteNumberValue ((ulong)value);
			} else if (value.GetType ().IsPrimitive) {
				w.WriteNumberValue (Convert.ToInt64 (value));
			} else if (value is DateTime) {
				w.WriteStartObject ();
				// Local and unspecified times are converted to UTC first; a time 90.5 seconds
				// after the epoch gives 90.5.
				w.WriteNumber ("__date", (((DateTime)value).ToUniversalTime () - DateTime.UnixEpoch).TotalSeconds);
				w.WriteEndObject ();
			} else if (value is _IosBaseClass) {
				_IosBaseClass obj = (_IosBaseClass)value;
				// A wrapper with no native object becomes JSON null, not a reference.
				if (obj.Uuid == null) {
					w.WriteNullValue ();
					return;
				}
				w.WriteStartObject ();
				w.WriteString ("__ref", obj.Uuid);
				// The runtime type's simple name lets _ReadRef rebuild the same wrapper type when
				// no live wrapper exists.
				w.WriteString ("__class", obj.GetType ().Name);
				w.WriteEndObject ();
			} else if (value is IDictionary) {
				w.WriteStartObject ();
				foreach (DictionaryEntry entry in (IDictionary)value) {
					w.WritePropertyName (Convert.ToString (entry.Key, CultureInfo.InvariantCulture));
					_Write (w, entry.Value);
				}
				w.WriteEndObject ();
			} else if (value is IEnumerable) {
				w.WriteStartArray ();
				foreach (object item in (IEnumerable)value) {
					_Write (w, item);
				}
				w.WriteEndArray ();
			} else if (value.GetType ().IsValueType) {
				w.WriteStartObject ();
				w.WriteString ("__struct", value.GetType ().Name);
				foreach (FieldInfo field in value.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
					w.WritePropertyName (field.Name);
					_Write (w, field.GetValue (value));
				}
				w.WriteEndObject ();
			} else {
				// Reference types that are neither wrappers nor collections throw.
				throw new ArgumentException ("Cannot serialize " + value.GetType ());
			}
		}

		/// <summary>
		/// Takes JSON text, or a value that was already parsed, which is returned as it is. Text
		/// that is not JSON gives null.
		/// </summary>
		public static object _Deserialize (object json)
		{
			// Any non-string input, null included, comes back unchanged.
			string text = json as string;
			if (text == null) {
				return json;
			}
			try {
				// _Read copies everything into managed objects before the document is disposed,
				// which invalidates its elements.
				using (JsonDocument doc = JsonDocument.Parse (text)) {
					return _Read (doc.RootElement);
				}
			} catch (JsonException) {
				return null;
			}
		}

		private static object _Read (JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.String:
				return e.GetString ();
			case JsonValueKind.Number:
				long l;
				// Whole numbers that fit a long come back as long, others as double: 3 gives a
				// long, while 3.5 and 1e20 give doubles.
				if (e.TryGetInt64 (out l)) {
					return l;
				}
				return e.GetDouble ();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			case JsonValueKind.Array:
				List<object> items = new List<object> ();
				foreach (JsonElement item in e.EnumerateArray ()) {
					items.Add (_Read (item));
				}
				// Arrays always come back as object[], whatever their element types.
				return items.ToArray ();
			case JsonValueKind.Object:
				JsonElement tag;
				// Tags are checked in the order __ref, __date, __struct, and the first one found
				// decides; other keys beside __ref or __date are ignored.
				if (e.TryGetProperty ("__ref", out tag)) {
					return _ReadRef (tag.GetString (), e.GetProperty ("__class").GetString ());
				}
				if (e.TryGetProperty ("__date", out tag)) {
					// Inverse of the writer: seconds since the epoch in UTC, returned as local
					// time.
					return DateTime.UnixEpoch.AddSeconds (tag.GetDouble ()).ToLocalTime ();
				}
				if (e.TryGetProperty ("__struct", out tag)) {
					return _ReadStruct (tag.GetString (), e);
				}
				// Untagged objects become Dictionary<object, object> with string keys, the shape
				// _CallbackCache reads its args from.
				Dictionary<object, object> dict = new Dictionary<object, object> ();
				foreach (JsonProperty p in e.EnumerateObject ()) {
					dict [p.Name] = _Read (p.Value);
				}
				return dict;
			default:
				return null;
			}
		}

		private static object _ReadRef (string uuid, string className)
		{
			// A live wrapper wins even when its type differs from __class.
			_IosBaseClass live = _ObjectCache._Find (uuid);
			if (live != null) {
				return live;
			}
			Type type = _FindType (className);
			// Unknown names and types that are not wrappers fall back to the NSObject wrapper.
			if (type == null || !typeof(_IosBaseClass).IsAssignableFrom (type)) {
				type = typeof(TELREVIK.iOS.Native.Foundation.NSObject);
			}
			// _Create runs no constructor and registers the new wrapper under the id.
			return _ObjectCache._Create (type, uuid);
		}

		private static object _ReadStruct (string name, JsonElement e)
		{
			Type type = _FindType (name);
			// An unknown struct name gives null, not a default struct.
			if (type == null) {
				return null;
			}
			// The struct is boxed, and SetValue changes that box, so the assignments below stick.
			object value = Activator.CreateInstance (type);
			foreach (FieldInfo field in type.GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				JsonElement member;
				// Fields missing from the JSON keep their defaults; JSON keys with no matching
				// field are skipped.
				if (e.TryGetProperty (field.Name, out member)) {
					field.SetValue (value, _Convert (_Read (member), field.FieldType));
				}
			}
			return value;
		}

		private static object _Convert (object value, Type type)
		{
			if (value == null || type.IsInstanceOfType (value)) {
				return value;
			}
			if (type.IsEnum) {
				// JSON numbers arrive as long or double; 2.0 gives the enum member with value 2.
				return Enum.ToObject (type, Convert.ToInt64 (value));
			}
			// For example, a long of 4294967296 gives uint.MaxValue instead of throwing.
			if (type == typeof(uint) && Convert.ToDouble (value) > uint.MaxValue) {
				// NSNotFound and 64-bit counts do not fit a uint.
				return uint.MaxValue;
			}
			// Everything else goes through IConvertible, such as a long into an int field or a
			// double into a float, and throws when the value does not fit.
			return Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Finds a type of a loaded assembly by its simple name.
		/// </summary>
		private static Type _FindType (string name)
		{
			lock (_types) {
				Type found;
				if (_types.TryGetValue (name, out found)) {
					return found;
				}
				// The scan keeps the last match, so when two allowed namespaces share a simple
				// name, assembly and type order decide which one is used.
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
					Type[] types;
					try {
						types = assembly.GetTypes ();
					} catch (ReflectionTypeLoadException ex) {
						// Assemblies that load only in part still give the types that loaded; the
						// rest are null entries, skipped below.
						types = ex.Types;
					}
					foreach (Type t in types) {
						// Only types in UnityEngine or in namespaces starting with TELREVIK are
						// matched, so a name defined elsewhere is never found.
						if (t != null && t.Name == name && (t.Namespace == "UnityEngine" || (t.Namespace != null && t.Namespace.StartsWith ("TELREVIK")))) {
							found = t;
						}
					}
				}
				if (found != null) {
					_types [name] = found;
				}
				return found;
			}
		}
	}
}
