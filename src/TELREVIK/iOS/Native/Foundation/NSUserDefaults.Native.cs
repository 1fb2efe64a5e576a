/*
 * Declares the native calls behind the NSUserDefaults wrapper: getting the standard defaults,
 * reading or removing a key, and setting a double, an int or an object passed as a string. Every
 * call except the first names the defaults object by its native id.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	public partial class NSUserDefaults : NSObject {

		[DllImport ("__Internal")]
		private static extern string UP_NSUserDefaults_standardUserDefaults();
		[DllImport ("__Internal")]
		private static extern string UP_NSUserDefaults_objectForKey_(string objUuid, string defaultName);
		[DllImport ("__Internal")]
		private static extern void UP_NSUserDefaults_removeObjectForKey_(string objUuid, string defaultName);
		[DllImport ("__Internal")]
		private static extern void UP_NSUserDefaults_setDouble_forKey_(string objUuid, double value, string defaultName);
		[DllImport ("__Internal")]
		private static extern void UP_NSUserDefaults_setInteger_forKey_(string objUuid, int value, string defaultName);
		[DllImport ("__Internal")]
		private static extern void UP_NSUserDefaults_setObject_forKey_(string objUuid, string value, string defaultName);

		/// <summary>
		/// Only code holding a _NewHelper can call this.
		/// </summary>
		public NSUserDefaults(_IosBaseClass._NewHelper helper) : base(helper) {
		}
	}
}
