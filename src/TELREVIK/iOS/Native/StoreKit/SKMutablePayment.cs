/*
 * Wraps a native mutable payment whose quantity can be written as well as read. Instances come
 * from a product through the static Payment factory.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.StoreKit {
	public class SKMutablePayment : SKPayment {
		static SKMutablePayment () {
			if (_IAPInit._initialized == false) return;
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKMutablePayment_get_productIdentifier (string objUuid);
		/// <summary>
		/// These properties are declared new, so this getter and the quantity pair below run only
		/// when the static type is SKMutablePayment. Through an SKPayment reference, the base
		/// class's native functions are called instead.
		/// </summary>
		public new virtual string productIdentifier {
			get {
				return UP_SKMutablePayment_get_productIdentifier (base.Uuid);
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern int UP_SKMutablePayment_get_quantity (string objUuid);
		[DllImport ("__Internal")]
		protected static extern void UP_SKMutablePayment_set_quantity (string objUuid, int value);
		public new virtual int quantity {
			get {
				return UP_SKMutablePayment_get_quantity (base.Uuid);
			}
			set {
				UP_SKMutablePayment_set_quantity (base.Uuid, value);
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKMutablePayment_paymentWithProduct_ (string product);
		public static SKMutablePayment Payment (SKProduct product) {
			// A null product is sent to native code as an empty string.
			string handle = UP_SKMutablePayment_paymentWithProduct_ ((product != null) ? product.Uuid : "");
			return _ObjectCache._Create (typeof(SKMutablePayment), handle) as SKMutablePayment;
		}
	}
}
