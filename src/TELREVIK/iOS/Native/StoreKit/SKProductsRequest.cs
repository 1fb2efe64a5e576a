/*
 * Wraps a native product lookup request created from a list of product identifiers. Subscribing to
 * DidReceive or DidFail lazily creates one private delegate object, installs it as the request's
 * native delegate, and adds the handler to that object's multicast list. The delegate invokes the
 * list when native code reports a response or a failure.
 */
using System;
using System.Runtime.InteropServices;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.StoreKit
{
	public partial class SKProductsRequest : SKRequest
	{

		[DllImport("__Internal", EntryPoint="UP_SKProductsRequest_get_delegate")]
		protected static extern string UP_SKProductsRequest_get_delegate(string objUuid);
		
		[DllImport("__Internal", EntryPoint="UP_SKProductsRequest_set_delegate")]
		protected static extern void UP_SKProductsRequest_set_delegate(string objUuid, string value);

		[DllImport("__Internal", EntryPoint="UP_SKProductsRequest_alloc_initWithProductIdentifiers_")]
		protected static extern string UP_SKProductsRequest_alloc_initWithProductIdentifiers_(string className, string productIdentifiers);

		static SKProductsRequest()
		{
			// reading the flag runs the native store initialization
			if (_IAPInit._initialized) {
			}
		}
		
		/// <summary>
		/// Product identifiers are serialized into one string for native code; a null or empty
		/// returned handle leaves _uuid null instead of initializing the object.
		/// </summary>
		public SKProductsRequest(object[] productIdentifiers) : base(_newHelper) {
			string uuid = UP_SKProductsRequest_alloc_initWithProductIdentifiers_("SKProductsRequest", _Serializer._Serialize(productIdentifiers));
			if (uuid != null && uuid.Length > 0) {
			 	_Init("SKProductsRequest", uuid);
			} else {
				_uuid = null;
			}
		}
		
		private _SKProductsRequestDelegate _Delegate;
		
		public event EventHandler<DidReceiveEventArgs> DidReceive {
			add {
				if (_Delegate == null) _Delegate = new _SKProductsRequestDelegate();
				// Re-installs the private delegate if the native delegate is currently something
				// else, for example after Delegate was assigned directly by caller code.
				if (Delegate != _Delegate) Delegate = _Delegate;
				_Delegate._DidReceiveHandlers += value;
			}
			remove {
				// Removing before any add does nothing, and removal never detaches the private
				// delegate from the native request.
				if (_Delegate != null) _Delegate._DidReceiveHandlers -= value;
			}
		}

		public event EventHandler<SKRequest.DidFailEventArgs> DidFail {
			add {
				if (_Delegate == null) _Delegate = new _SKProductsRequestDelegate();
				if (Delegate != _Delegate) Delegate = _Delegate;
				_Delegate._DidFailHandlers += value;
			}
			remove {
				if (_Delegate != null) _Delegate._DidFailHandlers -= value;
			}
		}

		/// <summary>
		/// Each read asks native code for the delegate handle and resolves it through _ObjectCache;
		/// setting null sends an empty string.
		/// </summary>
		public virtual SKProductsRequestDelegate Delegate {
			get {
				string handle = UP_SKProductsRequest_get_delegate(Uuid);
				return _ObjectCache._Create(typeof(SKProductsRequestDelegate), handle) as SKProductsRequestDelegate;
			}
			set {
				UP_SKProductsRequest_set_delegate(Uuid, value == null ? "" : value.Uuid);
			}
		}
		
		/// <summary>
		/// Forwards native delegate callbacks to the handler lists; with no subscribers a callback
		/// is ignored, and DidFinish passes EventArgs.Empty.
		/// </summary>
		internal class _SKProductsRequestDelegate : SKProductsRequestDelegate {
			
			internal EventHandler<DidReceiveEventArgs> _DidReceiveHandlers;
			public override void DidReceive(SKProductsRequest request, SKProductsResponse response) {
				if (_DidReceiveHandlers != null) _DidReceiveHandlers(request, new DidReceiveEventArgs(response));
			}

			internal EventHandler<SKRequest.DidFailEventArgs> _DidFailHandlers;
			public override void DidFail(SKRequest request, NSError error) {
				if (_DidFailHandlers != null) _DidFailHandlers(request, new SKRequest.DidFailEventArgs(error));
			}

			internal EventHandler<EventArgs> _DidFinishHandlers;
			public override void DidFinish(SKRequest request) {
				if (_DidFinishHandlers != null) _DidFinishHandlers(request, EventArgs.Empty);
			}
		}

		
		public partial class DidReceiveEventArgs : EventArgs {
	
			public DidReceiveEventArgs(SKProductsResponse response) {
				this.response = response;
			}
		}
}
}
