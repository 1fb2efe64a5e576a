using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// Loads the scene as Unity would, starts CoreXT through the plug-in, then runs the typed
	/// commands: Type.member=value, tap X Y, frames N, pause, resume.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// The Game Center account signed in on the device that the iOS stand-in plays.
		/// </summary>
		private const string DeviceAccount = "{\"playerID\":\"G:1\",\"alias\":\"Pilot\"}";

		[DllImport ("__Internal")]
		private static extern void Stub_seed (string kind, string json);

		public static void Main ()
		{
			Stub_seed ("localPlayer", DeviceAccount);
			Scene.Build ();
			CoreXT._Init ();
			Engine.Frame ();
			Console.WriteLine ("ready: CoreXT device={0} iPhone={1} iPad={2} iPod={3}", CoreXT.IsDevice, CoreXT.IsiPhone, CoreXT.IsiPad, CoreXT.IsiPod);
			string line;
			while ((line = Console.ReadLine ()) != null) {
				line = line.Trim ();
				if (line.Length > 0) {
					Console.WriteLine (Run (line));
				}
			}
		}

		public static string Run (string line)
		{
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				if (words [0] == "tap" && words.Length == 3) {
					Engine.Tap (float.Parse (words [1], CultureInfo.InvariantCulture), float.Parse (words [2], CultureInfo.InvariantCulture));
					Engine.Frame ();
					return "tapped at " + words [1] + " " + words [2];
				}
				if (words [0] == "frames" && words.Length == 2) {
					Engine.Frames (int.Parse (words [1], CultureInfo.InvariantCulture));
					return "ran " + words [1] + " frames, time " + Time.time.ToString ("0.###", CultureInfo.InvariantCulture);
				}
				if (line == "pause" || line == "resume") {
					Engine.Pause (line == "pause");
					return line + "d";
				}
				int eq = line.IndexOf ('=');
				int dot = line.IndexOf ('.');
				if (eq > 0 && dot > 0 && dot < eq) {
					return Set (line.Substring (0, dot).Trim (), line.Substring (dot + 1, eq - dot - 1).Trim (), line.Substring (eq + 1).Trim ());
				}
				return "unknown command: " + line;
			} catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException || e is InvalidCastException) {
				return "bad value in: " + line;
			}
		}

		/// <summary>
		/// Sets a public static field or property of a game script or of the engine stand-in, as
		/// Unity's inspector does; a dotted member sets a field of a struct one, as in
		/// Dashboard_Gauges_Script.groundHit.distance=6.
		/// </summary>
		private static string Set (string typeName, string member, string value)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				foreach (Type type in assembly.GetTypes ()) {
					if (type.Name != typeName || (type.Namespace != null && type.Namespace != "UnityEngine")) {
						continue;
					}
					string[] path = member.Split ('.');
					FieldInfo field = type.GetField (path [0], BindingFlags.Public | BindingFlags.Static);
					PropertyInfo property = type.GetProperty (path [0], BindingFlags.Public | BindingFlags.Static);
					if (field == null && (property == null || !property.CanWrite)) {
						return "no settable static member: " + typeName + "." + member;
					}
					object v = With (field != null ? field.GetValue (null) : property.GetValue (null), field != null ? field.FieldType : property.PropertyType, path, 1, value);
					if (field != null) {
						field.SetValue (null, v);
					} else {
						property.SetValue (null, v);
					}
					return typeName + "." + member + " = " + value;
				}
			}
			return "no such type: " + typeName;
		}

		/// <summary>
		/// The value of the given type with the field at path[i..] set to the text's value.
		/// </summary>
		private static object With (object current, Type type, string[] path, int i, string value)
		{
			if (i == path.Length) {
				return type.IsEnum ? Enum.Parse (type, value) : Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
			}
			FieldInfo field = type.GetField (path [i], BindingFlags.Public | BindingFlags.Instance);
			if (field == null) {
				throw new ArgumentException ("no field " + path [i]);
			}
			field.SetValue (current, With (field.GetValue (current), field.FieldType, path, i + 1, value));
			return current;
		}
	}
}
