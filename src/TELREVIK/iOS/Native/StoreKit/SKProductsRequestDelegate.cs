/*
 * Base for native product-request delegates: during setup it always binds the overridable
 * DidReceive method as the productsRequest:didReceiveResponse: handler, while the failure and
 * finish callbacks come from the base request delegate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.StoreKit
{
	public abstract partial class SKProductsRequestDelegate : SKRequestDelegate
	{

		[DllImport("__Internal", EntryPoint="UP_SKProductsRequestDelegate_set__productsRequest_didReceiveResponse__handler")]
		protected static extern void UP_SKProductsRequestDelegate_set__productsRequest_didReceiveResponse__handler(string objUuid, string value);
		
    	private Action<SKProductsRequest, SKProductsResponse> _productsRequest_didReceiveResponse__handler {
    		set {
    			// A null value sends an empty key; otherwise the static helper and the handler are
    			// cached with this delegate, and the returned key goes to native code.
    			UP_SKProductsRequestDelegate_set__productsRequest_didReceiveResponse__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__productsRequest_didReceiveResponse__handler_value_callback, value, this));
    		}
    	}
    	private static _CallbackCache.HelperDelegate _set__productsRequest_didReceiveResponse__handler_value_callback = delegate(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(() => {
				Action<SKProductsRequest, SKProductsResponse> _callbackTypedSpecified = _callbackGeneric as Action<SKProductsRequest, SKProductsResponse>;
				// Both the request and the response arrive as handle strings and are resolved
				// through _ObjectCache inside RunOnMainThread before the handler runs.
				SKProductsRequest request = _ObjectCache._Create(typeof(SKProductsRequest), args["request"] as string) as SKProductsRequest;
				SKProductsResponse response = _ObjectCache._Create(typeof(SKProductsResponse), args["response"] as string) as SKProductsResponse;
				_callbackTypedSpecified(request, response);
				return;
			});
			return null;
		};


		static SKProductsRequestDelegate()
		{
			// reading the flag runs the native store initialization
			if (_IAPInit._initialized) {
			}
		}
		
		public SKProductsRequestDelegate() : base(_newHelper, "UP_SKProductsRequestDelegate") {
		}

		protected override void _InitImplementedMethods()
		{
			base._InitImplementedMethods();
			
			// Bound unconditionally after the base registers its optional handlers, and not
			// reported as an optional selector.
			_productsRequest_didReceiveResponse__handler_ref = DidReceive;
			_productsRequest_didReceiveResponse__handler = _productsRequest_didReceiveResponse__handler_ref;
		}
	}
}
