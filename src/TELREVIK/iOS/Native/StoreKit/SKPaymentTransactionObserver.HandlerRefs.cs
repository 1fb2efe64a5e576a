/*
 * Makes every concrete payment-queue observer implement UpdatedTransactions, and gives it five
 * private callback-delegate fields in which transaction and download lists are typed as object[]
 * and restore failures arrive as NSError.
 */
using System;

using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.StoreKit
{
	public abstract partial class SKPaymentTransactionObserver
	{
		private Action<SKPaymentQueue, object[]> _paymentQueue_removedTransactions__handler_ref;
		private Action<SKPaymentQueue, NSError> _paymentQueue_restoreCompletedTransactionsFailedWithError__handler_ref;
		private Action<SKPaymentQueue, object[]> _paymentQueue_updatedDownloads__handler_ref;
		private Action<SKPaymentQueue, object[]> _paymentQueue_updatedTransactions__handler_ref;
		private Action<SKPaymentQueue> _paymentQueueRestoreCompletedTransactionsFinished__handler_ref;

		public abstract void UpdatedTransactions(SKPaymentQueue queue, object[] transactions);
	}
}
