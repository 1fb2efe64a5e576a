/*
 * Drives the StoreKit wrappers against a seeded catalog of two products, one of which carries a
 * download. Product turns the products request into a return value. Buy registers a fresh Observer
 * on the shared default queue before adding a payment, so that observer sees every later update. A
 * purchase ends Purchased only while the paid flag is 1; otherwise it ends Failed with code 2.
 * Seeding "products" with null makes requests, restores and the product page fail with code 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.StoreKit;
using Xunit;

public class StoreKitTests
{
	/// <summary>
	/// The two products use different price locales so that localized formatting can be checked for
	/// both.
	/// </summary>
	const string Catalog = "[{\"productIdentifier\":\"coins\",\"localizedTitle\":\"Coins\",\"localizedDescription\":\"100 coins\",\"price\":0.99,\"priceLocale\":\"en_US\"},"
		+ "{\"productIdentifier\":\"level2\",\"localizedTitle\":\"Level 2\",\"localizedDescription\":\"A new level\",\"price\":1234.5,\"priceLocale\":\"de_DE\",\"downloads\":[\"level2.pack\"]}]";

	public StoreKitTests ()
	{
		Device.Start ();
		// The constructor reseeds the catalog before each test, undoing the null that some tests
		// store.
		Device.Stub_seed ("products", Catalog);
	}

	/// <summary>
	/// Writes down what the queue tells it; the test finishes the transactions.
	/// </summary>
	class Observer : SKPaymentTransactionObserver
	{
		/// <summary>
		/// Each entry is "state id" with the error code appended when there is one, for example
		/// "Failed coins 2".
		/// </summary>
		public List<string> seen = new List<string> ();
		/// <summary>
		/// Every transaction is kept so tests can check that the same object arrives across
		/// updates.
		/// </summary>
		public List<SKPaymentTransaction> transactions = new List<SKPaymentTransaction> ();

		public override void UpdatedTransactions (SKPaymentQueue queue, object[] transactions)
		{
			foreach (SKPaymentTransaction tx in transactions) {
				this.transactions.Add (tx);
				seen.Add (tx.transactionState + " " + tx.payment.productIdentifier + (tx.error == null ? "" : " " + tx.error.Code ()));
			}
		}

		public override void RemovedTransactions (SKPaymentQueue queue, object[] transactions)
		{
			// Records only whether the first removed transaction is one this observer saw earlier.
			seen.Add ("removed " + this.transactions.Contains ((SKPaymentTransaction)transactions [0]));
		}

		public override void RestoreCompletedTransactionsFinished (SKPaymentQueue queue)
		{
			seen.Add ("restore finished");
		}

		public override void RestoreCompletedTransactionsFailed (SKPaymentQueue queue, NSError error)
		{
			seen.Add ("restore failed " + error.Code ());
		}

		public override void UpdatedDownloads (SKPaymentQueue queue, object[] downloads)
		{
			// The format is "id state progress path". The path is empty until contentURL is set,
			// for example "level2.pack Active 0 ".
			foreach (SKDownload d in downloads)
				seen.Add (d.contentIdentifier + " " + d.downloadState + " " + d.progress + " " + (d.contentURL == null ? "" : d.contentURL.Path ()));
		}
	}

	/// <summary>
	/// product is returned right after Start, so it is null unless DidReceive fired before Start
	/// returned.
	/// </summary>
	static SKProduct Product (string id)
	{
		SKProduct product = null;
		SKProductsRequest request = new SKProductsRequest (new object[] { id });
		request.DidReceive += (s, e) => product = (SKProduct)e.response.products [0];
		request.Start ();
		return product;
	}

	/// <summary>
	/// The shown code never removes observers, so those added by earlier calls stay on the default
	/// queue.
	/// </summary>
	static Observer Buy (string id, int quantity)
	{
		Observer observer = new Observer ();
		SKPaymentQueue.DefaultQueue ().AddTransactionObserver (observer);
		SKMutablePayment payment = SKMutablePayment.Payment (Product (id));
		payment.quantity = quantity;
		SKPaymentQueue.DefaultQueue ().AddPayment (payment);
		return observer;
	}

	[Fact]
	public void PaymentsAreAllowedUnlessRestricted ()
	{
		Assert.True (SKPaymentQueue.CanMakePayments ());
		// A payments restriction turns CanMakePayments false. It is reseeded to null afterwards
		// because the constructor does not reset it.
		Device.Stub_seed ("restrictions", "{\"payments\":true}");
		Assert.False (SKPaymentQueue.CanMakePayments ());
		Device.Stub_seed ("restrictions", "null");
	}

	[Fact]
	public void RequestGivesProductsWithPricesAndInvalidIdsThenFinishes ()
	{
		SKProductsRequest request = new SKProductsRequest (new object[] { "coins", "nope", "level2" });
		List<string> seen = new List<string> ();
		SKProductsResponse response = null;
		request.DidReceive += (s, e) => { seen.Add ("receive"); response = e.response; Assert.Same (request, s); };
		request.DidFinish += (s, e) => seen.Add ("finish");
		request.DidFail += (s, e) => seen.Add ("fail");
		request.Start ();
		// Receive comes before finish, and fail never fires.
		Assert.Equal (new[] { "receive", "finish" }, seen);
		// An unknown id is listed as invalid. The products keep request order with the invalid id
		// left out.
		Assert.Equal (new object[] { "nope" }, response.invalidProductIdentifiers);
		SKProduct coins = (SKProduct)response.products [0], level = (SKProduct)response.products [1];
		Assert.Equal (("coins", "Coins", "100 coins", 0.99m), (coins.productIdentifier, coins.localizedTitle, coins.localizedDescription, coins.price));
		Assert.Equal ("en_US", coins.priceLocale.ValueForKey ("localeIdentifier"));
		// The price is formatted with the product's locale: 0.99 in en_US gives "$0.99", and
		// 1234.5 in de_DE gives "1.234,50 €".
		Assert.Equal ("$0.99", coins.localizedPrice);
		Assert.Equal ((1234.5m, "1.234,50 €"), (level.price, level.localizedPrice));
	}

	[Fact]
	public void UnpaidPaymentGoesPurchasingToFailedAndIsFinished ()
	{
		Observer observer = Buy ("coins", 3);
		Assert.Equal (new[] { "Purchasing coins", "Failed coins 2" }, observer.seen);
		SKPaymentTransaction tx = observer.transactions [0];
		// The Purchasing and Failed updates carry the same transaction object.
		Assert.Same (tx, observer.transactions [1]);
		Assert.Equal (3, tx.payment.quantity);
		Assert.Empty (tx.downloads);
		SKPaymentQueue.DefaultQueue ().FinishTransaction (tx);
		// Finishing a transaction twice removes it only once, so seen has three entries and one
		// "removed".
		SKPaymentQueue.DefaultQueue ().FinishTransaction (tx);
		Assert.Equal ("removed True", observer.seen.Last ());
		Assert.Equal (3, observer.seen.Count);
	}

	[Fact]
	public void RestoreFindsNothingUnpaidAndFinishes ()
	{
		Observer observer = new Observer ();
		SKPaymentQueue.DefaultQueue ().AddTransactionObserver (observer);
		// With nothing paid there is nothing to restore, so only the finished callback arrives.
		SKPaymentQueue.DefaultQueue ().RestoreCompletedTransactions ();
		Assert.Equal (new[] { "restore finished" }, observer.seen);
	}

	[Fact]
	public void PaidPurchaseDownloadsItsContentAndRestores ()
	{
		// The finally block resets the flag, so later tests see unpaid purchases.
		Device.Stub_setPaid (1);
		try {
			Observer observer = Buy ("level2", 1);
			Assert.Equal (new[] { "Purchasing level2", "Purchased level2" }, observer.seen);
			SKPaymentTransaction tx = observer.transactions [1];
			// The purchased transaction carries the catalog's download, waiting and linked back to
			// that transaction.
			SKDownload download = (SKDownload)tx.downloads [0];
			Assert.Equal ((SKDownloadState.Waiting, tx), (download.downloadState, download.transaction));
			SKPaymentQueue.DefaultQueue ().StartDownloads (tx.downloads);
			// Skip(2) drops the two transaction entries. The download goes Active at progress 0,
			// then Finished at 1 with a cache path.
			Assert.Equal (new[] { "level2.pack Active 0 ", "level2.pack Finished 1 /var/mobile/Library/Caches/level2.pack" }, observer.seen.Skip (2));
			SKPaymentQueue.DefaultQueue ().FinishTransaction (tx);
			Assert.Equal ("removed True", observer.seen.Last ());

			observer.seen.Clear ();
			SKPaymentQueue.DefaultQueue ().RestoreCompletedTransactions ();
			// Restore creates a new transaction whose originalTransaction is the purchase. Last
			// picks it out of everything recorded.
			SKPaymentTransaction restored = observer.transactions.Last (t => t.originalTransaction == tx);
			Assert.Equal (SKPaymentTransactionState.Restored, restored.transactionState);
			Assert.Equal ("restore finished", observer.seen.Last ());
		} finally {
			Device.Stub_setPaid (0);
		}
		// Once the flag is back at 0, buying the same product fails again despite the earlier
		// purchase.
		Assert.Equal ("Failed level2 2", Buy ("level2", 1).seen.Last ());
	}

	[Fact]
	public void ProductPageLoadsAnItemAndFinishes ()
	{
		SKStoreProductViewController page = new SKStoreProductViewController ();
		List<string> seen = new List<string> ();
		page.DidFinish += (s, e) => seen.Add ("finish " + (s == page));
		page.LoadProduct (new Dictionary<object, object> { { SKStoreProductViewController.SKStoreProductParameterITunesItemIdentifier, "364709193" } },
			(ok, error) => seen.Add ("loaded " + ok + " " + (error == null)));
		page.LoadProduct (new Dictionary<object, object> (), (ok, error) => seen.Add ("loaded " + ok + " " + error.Code ()));
		Device.Fire (page.Delegate.Uuid, "productViewControllerDidFinish:", "{\"viewController\":\"" + page.Uuid + "\"}");
		// An item identifier loads with no error. Empty parameters fail with code 5. Both
		// callbacks run before Fire, which raises DidFinish with the page as sender.
		Assert.Equal (new[] { "loaded True True", "loaded False 5", "finish True" }, seen);
	}

	[Fact]
	public void UnreachableStoreFailsRequestsRestoreAndPage ()
	{
		Device.Stub_seed ("products", "null");
		List<string> seen = new List<string> ();
		SKProductsRequest request = new SKProductsRequest (new object[] { "coins" });
		request.DidReceive += (s, e) => seen.Add ("receive");
		request.DidFail += (s, e) => seen.Add ("request failed " + e.error.Code ());
		request.DidFinish += (s, e) => seen.Add ("finish");
		request.Start ();
		new SKStoreProductViewController ().LoadProduct (new Dictionary<object, object> { { "id", 1 } }, (ok, error) => seen.Add ("loaded " + ok + " " + error.Code ()));
		Observer observer = new Observer ();
		SKPaymentQueue.DefaultQueue ().AddTransactionObserver (observer);
		SKPaymentQueue.DefaultQueue ().RestoreCompletedTransactions ();
		// With the catalog null, the request fails with code 0 and neither receive nor finish
		// fires. The page load fails with code 0 even though it was given parameters.
		Assert.Equal (new[] { "request failed 0", "loaded False 0" }, seen);
		Assert.Equal (new[] { "restore failed 0" }, observer.seen);
	}

	[Fact]
	public void PlainRequestRaisesItsOwnFinishAndFailure ()
	{
		// A plain SKRequest, not a products request, is created from a device handle through the
		// cache.
		SKRequest request = (SKRequest)_ObjectCache._Create (typeof(SKRequest), Device.UP_NSObject_alloc_init ("SKRequest"));
		List<string> seen = new List<string> ();
		request.DidFinish += (s, e) => seen.Add ("finish " + (s == request));
		request.DidFail += (s, e) => seen.Add ("fail " + e.error.Code ());
		request.Start ();
		Device.Stub_seed ("products", "null");
		// The first Start, with the catalog seeded, raises DidFinish. After the catalog is seeded
		// null, the same request raises DidFail with code 0.
		request.Start ();
		Assert.Equal (new[] { "finish True", "fail 0" }, seen);
	}
}
