/*
 * A private delegate that turns native request callbacks into C# events. DidFail wraps the error
 * in DidFailEventArgs and DidFinish passes EventArgs.Empty; each raises its handler field with the
 * request as sender and does nothing when no handler is attached.
 */
using System;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.StoreKit {
	public partial class SKRequest : NSObject {

		internal partial class _SKRequestDelegate : SKRequestDelegate {
			internal EventHandler<DidFailEventArgs> _DidFailHandlers;
			internal EventHandler<EventArgs> _DidFinishHandlers;
			public _SKRequestDelegate () : base (_newHelper, "UP_SKRequestDelegate") {}
			public override void DidFail (SKRequest request, NSError error) {
				if (_DidFailHandlers != null) _DidFailHandlers (request, new DidFailEventArgs (error));
			}
			public override void DidFinish (SKRequest request) {
				if (_DidFinishHandlers != null) _DidFinishHandlers (request, EventArgs.Empty);
			}
		}
	}
}
