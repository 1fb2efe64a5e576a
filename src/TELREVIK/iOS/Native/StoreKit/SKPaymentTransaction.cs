/*
 * Reads the state of a native payment transaction. Object-valued properties come back as handles
 * that _ObjectCache._Create turns into wrappers. The downloads list comes back as a serialized
 * string that _Serializer decodes, and transactionState is an int cast into the enum below.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.StoreKit {
	/// <summary>
	/// The members are listed out of numeric order. Only the assigned numbers matter, because the
	/// native int is cast straight to this type.
	/// </summary>
	public enum SKPaymentTransactionState
	 {
		Purchasing = 0,
		Restored = 3,
		Purchased = 1,
		Failed = 2
	};
	
	public class SKPaymentTransaction : NSObject {
		
		static SKPaymentTransaction () {
			if (_IAPInit._initialized == false) return;
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKPaymentTransaction_get_downloads (string objUuid);
		public virtual Object[] downloads {
			get {
				// The cast with as yields null instead of throwing when the decoded value is not
				// an object[].
				return _Serializer._Deserialize (UP_SKPaymentTransaction_get_downloads (base.Uuid)) as object[];
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKPaymentTransaction_get_error (string objUuid);
		public virtual NSError error {
			get {
				string handle = UP_SKPaymentTransaction_get_error (base.Uuid);
				return _ObjectCache._Create (typeof(NSError), handle) as NSError;
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKPaymentTransaction_get_originalTransaction (string objUuid);
		/// <summary>
		/// Returns a wrapper of this same class, built from whatever handle native code returns for
		/// the original transaction.
		/// </summary>
		public virtual SKPaymentTransaction originalTransaction {
			get {
				string handle = UP_SKPaymentTransaction_get_originalTransaction (base.Uuid);
				return _ObjectCache._Create (typeof(SKPaymentTransaction), handle) as SKPaymentTransaction;
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKPaymentTransaction_get_payment (string objUuid);
		public virtual SKPayment payment {
			get {
				string handle = UP_SKPaymentTransaction_get_payment (base.Uuid);
				return _ObjectCache._Create (typeof(SKPayment), handle) as SKPayment;
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern int UP_SKPaymentTransaction_get_transactionState (string objUuid);
		public virtual SKPaymentTransactionState transactionState {
			get {
				int state = UP_SKPaymentTransaction_get_transactionState (base.Uuid);
				return (SKPaymentTransactionState) state;
			}
		}
	}
}
