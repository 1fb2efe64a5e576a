/*
 * Declares the native call that archives a root object, given by uuid, into data. The constructor
 * passes its helper through to NSCoder.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	public partial class NSKeyedArchiver : NSCoder {

		[DllImport ("__Internal")]
		private static extern string UP_NSKeyedArchiver_archivedDataWithRootObject_(string rootObject);

		public NSKeyedArchiver(_IosBaseClass._NewHelper helper) : base(helper) {
		}
	}
}
