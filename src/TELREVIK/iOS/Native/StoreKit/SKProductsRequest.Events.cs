using System;

namespace TELREVIK.iOS.Native.StoreKit
{
	public partial class SKProductsRequest
	{
		/// <summary>
		/// Shares the private delegate of DidReceive and DidFail, so finishing keeps the products
		/// delegate in place.
		/// </summary>
		public new event EventHandler<EventArgs> DidFinish {
			add {
				if (_Delegate == null) _Delegate = new _SKProductsRequestDelegate();
				if (Delegate != _Delegate) Delegate = _Delegate;
				_Delegate._DidFinishHandlers += value;
			}
			remove {
				if (_Delegate != null) _Delegate._DidFinishHandlers -= value;
			}
		}

		public partial class DidReceiveEventArgs
		{
			public readonly SKProductsResponse response;
		}
	}
}
