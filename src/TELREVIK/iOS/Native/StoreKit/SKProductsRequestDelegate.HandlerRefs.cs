/*
 * Makes every concrete products-request delegate implement DidReceive, and keeps one private field
 * with the same callback shape.
 */
using System;

namespace TELREVIK.iOS.Native.StoreKit
{
	public abstract partial class SKProductsRequestDelegate
	{
		private Action<SKProductsRequest, SKProductsResponse> _productsRequest_didReceiveResponse__handler_ref;

		public abstract void DidReceive(SKProductsRequest request, SKProductsResponse response);
	}
}
