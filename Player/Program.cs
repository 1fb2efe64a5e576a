using System;
using System.Globalization;
using System.Reflection;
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
		public static void Main ()
		{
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
		/// Unity's inspector does.
		/// </summary>
		private static string Set (string typeName, string member, string value)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				foreach (Type type in assembly.GetTypes ()) {
					if (type.Name != typeName || (type.Namespace != null && type.Namespace != "UnityEngine")) {
						continue;
					}
					FieldInfo field = type.GetField (member, BindingFlags.Public | BindingFlags.Static);
					PropertyInfo property = type.GetProperty (member, BindingFlags.Public | BindingFlags.Static);
					Type target = field != null ? field.FieldType : (property != null && property.CanWrite ? property.PropertyType : null);
					if (target == null) {
						return "no settable static member: " + typeName + "." + member;
					}
					object v = target.IsEnum ? Enum.Parse (target, value) : Convert.ChangeType (value, target, CultureInfo.InvariantCulture);
					if (field != null) {
						field.SetValue (null, v);
					} else {
						property.SetValue (null, v);
					}
					return typeName + "." + member + " = " + Convert.ToString (v, CultureInfo.InvariantCulture);
				}
			}
			return "no such type: " + typeName;
		}
	}
}
