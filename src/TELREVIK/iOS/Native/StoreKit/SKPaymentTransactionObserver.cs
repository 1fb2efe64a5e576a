/*
 * Bridges a native payment transaction observer to overridable C# methods. During setup,
 * _InitImplementedMethods checks which of four optional methods a subclass overrides. It binds
 * each overridden one through a private setter, which registers a static helper in _CallbackCache
 * and passes the resulting key to native code, and then reports the matching native selector names
 * in one call. The updatedTransactions handler is bound every time and kept out of that list. When
 * native code fires an event, the matching static helper turns the argument dictionary back into
 * C# objects and calls the bound method inside RunOnMainThread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.StoreKit
{
	public abstract partial class SKPaymentTransactionObserver : _IosBaseDelegate
	{

		[DllImport("__Internal", EntryPoint="UP_SKPaymentTransactionObserver_set__paymentQueue_removedTransactions__handler")]
		protected static extern void UP_SKPaymentTransactionObserver_set__paymentQueue_removedTransactions__handler(string objUuid, string value);
		
    	/// <summary>
    	/// Write-only: a null value sends an empty key to native code, otherwise the value is
    	/// stored in _CallbackCache together with the static helper and this observer, and the key
    	/// it returns is sent instead.
    	/// </summary>
    	private Action<SKPaymentQueue, object[]> _paymentQueue_removedTransactions__handler {
    		set {
    			UP_SKPaymentTransactionObserver_set__paymentQueue_removedTransactions__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__paymentQueue_removedTransactions__handler_value_callback, value, this));
    		}
    	}
    	/// <summary>
    	/// Shared by every observer instance; the concrete handler arrives as _callbackGeneric and
    	/// must be an Action&lt;SKPaymentQueue, object[]&gt;, because the as-cast would otherwise
    	/// leave null and the call would throw.
    	/// </summary>
    	private static _CallbackCache.HelperDelegate _set__paymentQueue_removedTransactions__handler_value_callback = delegate(Delegate _callbackGeneric, Dictionary<string, object> args) {
			// Argument conversion and the handler call both run inside RunOnMainThread; the
			// helper's own return value is always null.
			CoreXT.RunOnMainThread(() => {
				Action<SKPaymentQueue, object[]> _callbackTypedSpecified = _callbackGeneric as Action<SKPaymentQueue, object[]>;
				// The queue arrives as a handle string under the key "queue" and is turned into an
				// SKPaymentQueue through _ObjectCache.
				SKPaymentQueue queue = _ObjectCache._Create(typeof(SKPaymentQueue), args["queue"] as string) as SKPaymentQueue;
				// Transactions arrive serialized under "transactions"; a value that does not
				// deserialize to object[] reaches the handler as null.
				object[] transactions = _Serializer._Deserialize(args["transactions"]) as object[];
				_callbackTypedSpecified(queue, transactions);
				return;
			});
			return null;
		};

		[DllImport("__Internal", EntryPoint="UP_SKPaymentTransactionObserver_set__paymentQueue_restoreCompletedTransactionsFailedWithError__handler")]
		protected static extern void UP_SKPaymentTransactionObserver_set__paymentQueue_restoreCompletedTransactionsFailedWithError__handler(string objUuid, string value);
		
    	private Action<SKPaymentQueue, NSError> _paymentQueue_restoreCompletedTransactionsFailedWithError__handler {
    		set {
    			UP_SKPaymentTransactionObserver_set__paymentQueue_restoreCompletedTransactionsFailedWithError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__paymentQueue_restoreCompletedTransactionsFailedWithError__handler_value_callback, value, this));
    		}
    	}
    	/// <summary>
    	/// Same pattern as above, but both the queue and the error come in as handle strings
    	/// resolved through _ObjectCache.
    	/// </summary>
    	private static _CallbackCache.HelperDelegate _set__paymentQueue_restoreCompletedTransactionsFailedWithError__handler_value_callback = delegate(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(() => {
				Action<SKPaymentQueue, NSError> _callbackTypedSpecified = _callbackGeneric as Action<SKPaymentQueue, NSError>;
				SKPaymentQueue queue = _ObjectCache._Create(typeof(SKPaymentQueue), args["queue"] as string) as SKPaymentQueue;
				NSError error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
				_callbackTypedSpecified(queue, error);
				return;
			});
			return null;
		};

		[DllImport("__Internal", EntryPoint="UP_SKPaymentTransactionObserver_set__paymentQueue_updatedDownloads__handler")]
		protected static extern void UP_SKPaymentTransactionObserver_set__paymentQueue_updatedDownloads__handler(string objUuid, string value);
		
    	private Action<SKPaymentQueue, object[]> _paymentQueue_updatedDownloads__handler {
    		set {
    			UP_SKPaymentTransactionObserver_set__paymentQueue_updatedDownloads__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__paymentQueue_updatedDownloads__handler_value_callback, value, this));
    		}
    	}
    	/// <summary>
    	/// Downloads follow the same path as transactions, read from the "downloads" key.
    	/// </summary>
    	private static _CallbackCache.HelperDelegate _set__paymentQueue_updatedDownloads__handler_value_callback = delegate(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(() => {
				Action<SKPaymentQueue, object[]> _callbackTypedSpecified = _callbackGeneric as Action<SKPaymentQueue, object[]>;
				SKPaymentQueue queue = _ObjectCache._Create(typeof(SKPaymentQueue), args["queue"] as string) as SKPaymentQueue;
				object[] downloads = _Serializer._Deserialize(args["downloads"]) as object[];
				_callbackTypedSpecified(queue, downloads);
				return;
			});
			return null;
		};

		[DllImport("__Internal", EntryPoint="UP_SKPaymentTransactionObserver_set__paymentQueue_updatedTransactions__handler")]
		protected static extern void UP_SKPaymentTransactionObserver_set__paymentQueue_updatedTransactions__handler(string objUuid, string value);
		
    	private Action<SKPaymentQueue, object[]> _paymentQueue_updatedTransactions__handler {
    		set {
    			UP_SKPaymentTransactionObserver_set__paymentQueue_updatedTransactions__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__paymentQueue_updatedTransactions__handler_value_callback, value, this));
    		}
    	}
    	/// <summary>
    	/// Delivers updated transactions; the handler set through this path is the one bound
    	/// unconditionally in _InitImplementedMethods.
    	/// </summary>
    	private static _CallbackCache.HelperDelegate _set__paymentQueue_updatedTransactions__handler_value_callback = delegate(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(() => {
				Action<SKPaymentQueue, object[]> _callbackTypedSpecified = _callbackGeneric as Action<SKPaymentQueue, object[]>;
				SKPaymentQueue queue = _ObjectCache._Create(typeof(SKPaymentQueue), args["queue"] as string) as SKPaymentQueue;
				object[] transactions = _Serializer._Deserialize(args["transactions"]) as object[];
				_callbackTypedSpecified(queue, transactions);
				return;
			});
			return null;
		};

		[DllImport("__Internal", EntryPoint="UP_SKPaymentTransactionObserver_set__paymentQueueRestoreCompletedTransactionsFinished__handler")]
		protected static extern void UP_SKPaymentTransactionObserver_set__paymentQueueRestoreCompletedTransactionsFinished__handler(string objUuid, string value);
		
    	private Action<SKPaymentQueue> _paymentQueueRestoreCompletedTransactionsFinished__handler {
    		set {
    			UP_SKPaymentTransactionObserver_set__paymentQueueRestoreCompletedTransactionsFinished__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__paymentQueueRestoreCompletedTransactionsFinished__handler_value_callback, value, this));
    		}
    	}
    	/// <summary>
    	/// The only single-argument callback here: just the queue handle is read from args.
    	/// </summary>
    	private static _CallbackCache.HelperDelegate _set__paymentQueueRestoreCompletedTransactionsFinished__handler_value_callback = delegate(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(() => {
				Action<SKPaymentQueue> _callbackTypedSpecified = _callbackGeneric as Action<SKPaymentQueue>;
				SKPaymentQueue queue = _ObjectCache._Create(typeof(SKPaymentQueue), args["queue"] as string) as SKPaymentQueue;
				_callbackTypedSpecified(queue);
				return;
			});
			return null;
		};


		/// <summary>
		/// Because a static constructor runs before the first instance is created, native store
		/// setup in _IAPInit is done before any observer exists.
		/// </summary>
		static SKPaymentTransactionObserver()
		{
			// reading the flag runs the native store initialization
			if (_IAPInit._initialized) {
			}
		}

		public SKPaymentTransactionObserver()
			: base(_newHelper, "UP_SKPaymentTransactionObserver")
		{
		}

		protected override void _InitImplementedMethods()
		{
			base._InitImplementedMethods();
			
			// Overrides are detected by comparing each method's declaring type with this one: a
			// delegate built from a virtual method binds to the most derived override, so a
			// subclass MyObserver that overrides UpdatedDownloads yields DeclaringType MyObserver
			// and gets bound, while an untouched RemovedTransactions yields
			// SKPaymentTransactionObserver and is skipped.
			Type baseDeclaredType = typeof(SKPaymentTransactionObserver);

			List<string> implementedMethods = new List<string>();
						
			// The following method implementations are added to the corresponding
			// native class only if
			// (a) they are overridden, and
			// (b) they are optional, or we are forcing their presence
			//     in the native class.

			
			if (new Action<SKPaymentQueue, object[]>(RemovedTransactions).Method.DeclaringType != baseDeclaredType) {
				// The bound delegate is first kept in a field of this observer, and that same
				// instance is handed to the write-only setter, which registers it with
				// _CallbackCache and native code.
				_paymentQueue_removedTransactions__handler_ref = RemovedTransactions;
				_paymentQueue_removedTransactions__handler = _paymentQueue_removedTransactions__handler_ref;
				// These selector strings, colons included, are what native code receives in the
				// optionals list.
				implementedMethods.Add("paymentQueue:removedTransactions:");
			}

			
			if (new Action<SKPaymentQueue, NSError>(RestoreCompletedTransactionsFailed).Method.DeclaringType != baseDeclaredType) {
				_paymentQueue_restoreCompletedTransactionsFailedWithError__handler_ref = RestoreCompletedTransactionsFailed;
				_paymentQueue_restoreCompletedTransactionsFailedWithError__handler = _paymentQueue_restoreCompletedTransactionsFailedWithError__handler_ref;
				implementedMethods.Add("paymentQueue:restoreCompletedTransactionsFailedWithError:");
			}

			
			if (new Action<SKPaymentQueue, object[]>(UpdatedDownloads).Method.DeclaringType != baseDeclaredType) {
				_paymentQueue_updatedDownloads__handler_ref = UpdatedDownloads;
				_paymentQueue_updatedDownloads__handler = _paymentQueue_updatedDownloads__handler_ref;
				implementedMethods.Add("paymentQueue:updatedDownloads:");
			}


			{
				// UpdatedTransactions is bound with no override check and never added to
				// implementedMethods, so its native handler is set for every observer.
				_paymentQueue_updatedTransactions__handler_ref = UpdatedTransactions;
				_paymentQueue_updatedTransactions__handler = _paymentQueue_updatedTransactions__handler_ref;
			}
			
			if (new Action<SKPaymentQueue>(RestoreCompletedTransactionsFinished).Method.DeclaringType != baseDeclaredType) {
				_paymentQueueRestoreCompletedTransactionsFinished__handler_ref = RestoreCompletedTransactionsFinished;
				_paymentQueueRestoreCompletedTransactionsFinished__handler = _paymentQueueRestoreCompletedTransactionsFinished__handler_ref;
				implementedMethods.Add("paymentQueueRestoreCompletedTransactionsFinished:");
			}
			
			// All overridden optional selectors are sent in one native call as a serialized list;
			// with no overrides nothing is sent.
			if (implementedMethods.Count > 0) {
				_IosBaseDelegate.UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(implementedMethods));
			}
		}
		
		/// <summary>
		/// Empty base implementations; only overriding one of these causes its native handler to be
		/// registered.
		/// </summary>
		public virtual void RemovedTransactions(SKPaymentQueue queue, object[] transactions) {
		}

		public virtual void RestoreCompletedTransactionsFailed(SKPaymentQueue queue, NSError error) {
		}

		public virtual void UpdatedDownloads(SKPaymentQueue queue, object[] downloads) {
		}

		public virtual void RestoreCompletedTransactionsFinished(SKPaymentQueue queue) {
		}
	}
}
