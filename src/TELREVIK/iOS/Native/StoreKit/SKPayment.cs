/*
 * Read-only wrapper for a native payment. productIdentifier and quantity are fetched from native
 * code on every read, keyed by this object's Uuid.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.StoreKit {
	public class SKPayment : NSObject {
		
		/// <summary>
		/// Touches _IAPInit's static state before this class is first used.
		/// </summary>
		static SKPayment () {
			if (_IAPInit._initialized == false) return;
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKPayment_get_productIdentifier (string objUuid);
		public virtual string productIdentifier {
			get {
				return UP_SKPayment_get_productIdentifier (base.Uuid);
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern int UP_SKPayment_get_quantity (string objUuid);
		public virtual int quantity {
			get {
				return UP_SKPayment_get_quantity (base.Uuid);
			}
		}
	}
}
