using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace TELREVIK.iOS.Native.Internals
{
	/// <summary>
	/// Keeps each callback under a key that is handed to native. Native calls the one dispatcher
	/// with the key and the JSON args; the helper then converts them and calls the callback.
	/// </summary>
	public static class _CallbackCache
	{
		public delegate object HelperDelegate (Delegate callbackGeneric, Dictionary<string, object> args);

		private delegate IntPtr _DispatchDelegate (IntPtr key, IntPtr argsJson);

		private class _Entry
		{
			internal HelperDelegate helper;
			internal Delegate callback;
		}

		private static readonly Dictionary<string, _Entry> _entries = new Dictionary<string, _Entry> ();
		private static long _lastKey = 0;
		// Held so the function pointer given to native stays valid.
		private static _DispatchDelegate _dispatcher;

		[DllImport ("__Internal")]
		private static extern void UP_CallbackCache_init (_DispatchDelegate fn);

		internal static void _Init ()
		{
			if (_dispatcher == null) {
				_dispatcher = _Dispatch;
				UP_CallbackCache_init (_dispatcher);
			}
		}

		/// <summary>
		/// Entries are held strongly: a completion handler is referenced by nothing else until
		/// native calls it.
		/// </summary>
		public static string _Add (HelperDelegate helper, Delegate callback, object owner)
		{
			string key = "cb" + Interlocked.Increment (ref _lastKey);
			lock (_entries) {
				_entries [key] = new _Entry { helper = helper, callback = callback };
			}
			return key;
		}

		/// <summary>
		/// Runs the helper of the key with the parsed args and returns its string result, malloc'd
		/// for native to free, or null. No exception may cross back into native code.
		/// </summary>
		private static IntPtr _Dispatch (IntPtr keyPtr, IntPtr argsPtr)
		{
			try {
				string key = Marshal.PtrToStringUTF8 (keyPtr);
				_Entry entry;
				lock (_entries) {
					if (key == null || !_entries.TryGetValue (key, out entry)) {
						return IntPtr.Zero;
					}
				}
				Dictionary<string, object> args = new Dictionary<string, object> ();
				Dictionary<object, object> parsed = _Serializer._Deserialize (Marshal.PtrToStringUTF8 (argsPtr)) as Dictionary<object, object>;
				if (parsed != null) {
					foreach (var pair in parsed) {
						args [(string)pair.Key] = pair.Value;
					}
				}
				string result = entry.helper (entry.callback, args) as string;
				return (result == null) ? IntPtr.Zero : Marshal.StringToCoTaskMemUTF8 (result);
			} catch (Exception e) {
				Console.Error.WriteLine ("callback failed: " + e);
				return IntPtr.Zero;
			}
		}
	}
}
