/*
 * Drives the native payment queue from C#. The static methods need no instance: CanMakePayments
 * returns the native answer, and DefaultQueue wraps the returned handle through _ObjectCache. The
 * instance methods forward to native code with this queue's Uuid plus the Uuid of the payment,
 * observer or transaction passed in. When that argument is null, an empty string is sent instead.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.StoreKit {
	public class SKPaymentQueue : NSObject {
		
		static SKPaymentQueue () {
			if (_IAPInit._initialized == false) return;
		}
		
		[DllImport ("__Internal")]
		protected static extern bool UP_SKPaymentQueue_canMakePayments ();
		public static bool CanMakePayments () {
			return UP_SKPaymentQueue_canMakePayments ();
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKPaymentQueue_defaultQueue ();
		/// <summary>
		/// Each call fetches the handle from native code again and asks _ObjectCache._Create for a
		/// wrapper of type SKPaymentQueue.
		/// </summary>
		public static SKPaymentQueue DefaultQueue () {
			string handle = UP_SKPaymentQueue_defaultQueue ();
			return _ObjectCache._Create (typeof(SKPaymentQueue), handle) as SKPaymentQueue;
		}
		
		[DllImport ("__Internal")]
		protected static extern void UP_SKPaymentQueue_addPayment_ (string objUuid, string payment);
		public virtual void AddPayment (SKPayment payment) {
			UP_SKPaymentQueue_addPayment_ (base.Uuid, ((payment != null) ? payment.Uuid : ""));
		}
		
		[DllImport ("__Internal")]
		protected static extern void UP_SKPaymentQueue_addTransactionObserver_ (string objUuid, string observer);
		public virtual void AddTransactionObserver (SKPaymentTransactionObserver observer) {
			UP_SKPaymentQueue_addTransactionObserver_ (base.Uuid, ((observer != null) ? observer.Uuid : ""));
		}
		
		[DllImport ("__Internal")]
		protected static extern void UP_SKPaymentQueue_finishTransaction_ (string objUuid, string transaction);
		public virtual void FinishTransaction (SKPaymentTransaction transaction) {
			UP_SKPaymentQueue_finishTransaction_ (base.Uuid, ((transaction != null) ? transaction.Uuid : ""));
		}
		
		[DllImport ("__Internal")]
		protected static extern void UP_SKPaymentQueue_restoreCompletedTransactions (string objUuid);
		public virtual void RestoreCompletedTransactions () {
			UP_SKPaymentQueue_restoreCompletedTransactions (base.Uuid);
		}
		
		[DllImport ("__Internal")]
		protected static extern void UP_SKPaymentQueue_startDownloads_ (string objUuid, string downloads);
		/// <summary>
		/// The whole downloads array is serialized by _Serializer into one string argument, so
		/// which element types are accepted depends on that serializer.
		/// </summary>
		public virtual void StartDownloads (Object[] downloads) {
			UP_SKPaymentQueue_startDownloads_ (base.Uuid, _Serializer._Serialize (downloads));
		}
	}
}
