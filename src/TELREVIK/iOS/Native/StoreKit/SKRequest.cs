/*
 * Base request wrapper: Start tells native code to run the request, and DidFail and DidFinish
 * subscriptions route through one lazily created private delegate that is installed as the native
 * delegate.
 */
using System;
using System.Runtime.InteropServices;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.StoreKit
{
	public partial class SKRequest : NSObject
	{

		[DllImport("__Internal", EntryPoint="UP_SKRequest_start")]
		protected static extern void UP_SKRequest_start(string objUuid);

		[DllImport("__Internal", EntryPoint="UP_SKRequest_get_delegate")]
		protected static extern string UP_SKRequest_get_delegate(string objUuid);

		[DllImport("__Internal", EntryPoint="UP_SKRequest_set_delegate")]
		protected static extern void UP_SKRequest_set_delegate(string objUuid, string value);

		
		static SKRequest()
		{
			// reading the flag runs the native store initialization
			if (_IAPInit._initialized) {
			}
		}
		
		public SKRequest(_IosBaseClass._NewHelper helper) : base(helper) {
		}
		
		/// <summary>
		/// Results arrive through the delegate callbacks, not as a return value.
		/// </summary>
		public virtual void Start() {
			UP_SKRequest_start(Uuid);
		}

		private _SKRequestDelegate _Delegate;

		public event EventHandler<DidFailEventArgs> DidFail {
			add {
				if (_Delegate == null) _Delegate = new _SKRequestDelegate();
				// The private delegate is installed on every add where the native delegate
				// differs, so a directly assigned Delegate is replaced by the next subscription.
				if (Delegate != _Delegate) Delegate = _Delegate;
				_Delegate._DidFailHandlers += value;
			}
			remove {
				if (_Delegate != null) _Delegate._DidFailHandlers -= value;
			}
		}

		public event EventHandler<EventArgs> DidFinish {
			add {
				if (_Delegate == null) _Delegate = new _SKRequestDelegate();
				if (Delegate != _Delegate) Delegate = _Delegate;
				_Delegate._DidFinishHandlers += value;
			}
			remove {
				if (_Delegate != null) _Delegate._DidFinishHandlers -= value;
			}
		}

		/// <summary>
		/// Reads resolve the native handle through _ObjectCache into an SKRequestDelegate; writes
		/// send the delegate's Uuid, or an empty string for null.
		/// </summary>
		public virtual SKRequestDelegate Delegate {
			get {
				string handle = UP_SKRequest_get_delegate(Uuid);
				return _ObjectCache._Create(typeof(SKRequestDelegate), handle) as SKRequestDelegate;
			}
			set {
				UP_SKRequest_set_delegate(Uuid, value == null ? "" : value.Uuid);
			}
		}

		public class DidFailEventArgs : EventArgs {
			
			/// <summary>
			/// The native error resolved in the failure callback.
			/// </summary>
			public readonly NSError error;
			
			public DidFailEventArgs(NSError error)
			{
				this.error = error;
			}
		}
	}
}
