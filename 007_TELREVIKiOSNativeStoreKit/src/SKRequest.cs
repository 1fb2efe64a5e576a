using System;
using System.Runtime.InteropServices;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.StoreKit
{
	public class SKRequest : NSObject
	{

		[DllImport("__Internal", EntryPoint="UP_SKRequest_start")]
		protected static extern void UP_SKRequest_start(string objUuid);

		
		static SKRequest()
		{
			// reading the flag runs the native store initialization
			if (_IAPInit._initialized) {
			}
		}
		
		public SKRequest(_IosBaseClass._NewHelper helper) : base(helper) {
		}
		
		/// <summary>
		/// This only starts the native request. Results arrive later through the delegate
		/// callbacks, on the main thread.
		/// </summary>
		public virtual void Start() {
			UP_SKRequest_start(Uuid);
		}

		public class DidFailEventArgs : EventArgs {
			
			public readonly NSError error;
			
			public DidFailEventArgs(NSError error)
			{
				this.error = error;
			}
		}
	}
}
