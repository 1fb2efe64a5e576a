/*
 * Holds the result of a native product request as two arrays: the products found and the
 * identifiers rejected. Each is decoded by _Serializer from a string returned for this object's
 * Uuid.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.StoreKit {
	public class SKProductsResponse : TELREVIK.iOS.Native.Foundation.NSObject {
		
		static SKProductsResponse () {
			if (_IAPInit._initialized == false) return;
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKProductsResponse_get_invalidProductIdentifiers (string objUuid);
		/// <summary>
		/// This is null when the decoded value is not an object[], since the cast uses as.
		/// </summary>
		public virtual Object[] invalidProductIdentifiers {
			get {
				return _Serializer._Deserialize (UP_SKProductsResponse_get_invalidProductIdentifiers (base.Uuid)) as object[];
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKProductsResponse_get_products (string objUuid);
		public virtual Object[] products {
			get {
				return _Serializer._Deserialize (UP_SKProductsResponse_get_products (base.Uuid)) as object[];
			}
		}
	}
}
