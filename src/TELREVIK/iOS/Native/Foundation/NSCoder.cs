using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	/// <summary>
	/// Defines an abstract class responsible for encoding and decoding serialized data for use in your archivable classes.
	/// </summary>
	public class NSCoder : NSObject {

		/// <summary>
		/// Reading the flag forces _CoreExtrasInit to initialize before NSCoder is used.
		/// </summary>
		static NSCoder() {
			if (_CoreExtrasInit._initialized) {
			}
		}

		public NSCoder(_IosBaseClass._NewHelper helper) : base(helper) {
		}

	}
}
