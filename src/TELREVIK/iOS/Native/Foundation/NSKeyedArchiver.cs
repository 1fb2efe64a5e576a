using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	/// <summary>
	/// A concrete subclass of the abstract NSCoder class that provides a way to encode objects (and scalar values) into an architecture-independent format that can be stored in a file.
	/// </summary>
	/// <remarks>An instance of <c>NSKeyedArchiver</c> encodes an object graph (which is a series of objects related to each other) and writes the bytes to a data stream. You can decode a stream to get back an object graph with the NSKeyedUnarchiver class. Most property list objects can be encoded using this class. In addition, by conforming to the NSCoding protocol, your classes can control how instances are encoded and decoded.</remarks>
	public partial class NSKeyedArchiver : NSCoder {

		/// <summary>
		/// Reading the flag forces _CoreExtrasInit to initialize before this type is used.
		/// </summary>
		static NSKeyedArchiver() {
			if (_CoreExtrasInit._initialized) {
			}
		}

		/// <summary>Returns an NSData object containing the encoded form of the object graph whose root object is given.
		/// Returns an <c>NSData</c> object containing the encoded form of the object graph whose root object is given.
		/// </summary>
		/// <returns>An NSData object containing the encoded form of the object graph whose root object is rootObject.</returns>
		/// <param name="rootObject">The root object of the object graph to encode.</param>
		public static NSData ArchivedData(
			object rootObject
		) {
			// The root object is converted to the bridge format before the native call, which
			// returns an identifier for the new data rather than the bytes.
			string uuid = UP_NSKeyedArchiver_archivedDataWithRootObject_(_Serializer._Serialize( rootObject ));

			// The identifier is wrapped as NSData through the object cache; "as" gives null
			// instead of an exception if the cached object has another type.
			return _ObjectCache._Create(typeof(NSData), uuid) as NSData;
		}
	}
}
