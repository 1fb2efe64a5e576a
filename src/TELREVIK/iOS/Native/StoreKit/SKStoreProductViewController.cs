/*
 * Presents a native store product view controller from C#. The constructor allocates the native
 * object by class name. LoadProduct sends serialized parameters plus a cached completion block to
 * native code. The DidFinish event is backed by one private delegate object, installed as the
 * native delegate on first subscription.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;
namespace TELREVIK.iOS.Native.StoreKit {
	
	public class SKStoreProductViewController : UIViewController {
		
		public const string SKStoreProductParameterITunesItemIdentifier = "id";
		
		static SKStoreProductViewController () {
			if (_IAPInit._initialized == false) return;
		}
		
		public SKStoreProductViewController () : base (_IosBaseClass._newHelper) {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init ("SKStoreProductViewController");
			// When native allocation returns null or an empty string, _Init is skipped and _uuid
			// stays null.
			if (uuid != null && uuid.Length > 0) _Init ("SKStoreProductViewController", uuid);
			else _uuid = null;
		}
		
		[DllImport ("__Internal")]
		protected static extern string UP_SKStoreProductViewController_get_delegate (string objUuid);
		[DllImport ("__Internal")]
		protected static extern void UP_SKStoreProductViewController_set_delegate (string objUuid, string value);
		private SKStoreProductViewController._SKStoreProductViewControllerDelegate _Delegate;
		public event EventHandler<EventArgs> DidFinish {
			// The private delegate is created once and reused. It is reassigned to Delegate only
			// when the wrapper from the native getter differs from it; then the handler is
			// appended to its list.
			add { if (_Delegate == null) _Delegate = new SKStoreProductViewController._SKStoreProductViewControllerDelegate (); if (this.Delegate != _Delegate) this.Delegate = _Delegate; _Delegate._DidFinishHandlers += value; }
			// Removing a handler only detaches it; the private delegate stays installed as
			// Delegate.
			remove { if (_Delegate != null) _Delegate._DidFinishHandlers -= value; }
		}
		public virtual SKStoreProductViewControllerDelegate Delegate {
			get {
				string handle = UP_SKStoreProductViewController_get_delegate (base.Uuid);
				return _ObjectCache._Create (typeof(SKStoreProductViewControllerDelegate), handle) as SKStoreProductViewControllerDelegate;
			}
			set {
				UP_SKStoreProductViewController_set_delegate (base.Uuid, ((value != null) ? value.Uuid : ""));
			}
		}
		
		[DllImport ("__Internal")]
		protected static extern void UP_SKStoreProductViewController_loadProductWithParameters_completionBlock_ (string objUuid, string parameters, string block);
		public virtual void LoadProduct (Dictionary<object, object> parameters, Action<bool, NSError> block) {
			// A null block is sent as an empty string. Otherwise, _CallbackCache._Add registers
			// the block with the static callback below, and its return value is passed as the
			// block argument.
			UP_SKStoreProductViewController_loadProductWithParameters_completionBlock_ (base.Uuid, _Serializer._Serialize (parameters), ((block != null) ? _CallbackCache._Add (_loadProductWithParameters_completionBlock__block_callback, block, this) : ""));
		}
		
		private static object _loadProductWithParameters_completionBlock__block_callback (Delegate _callbackGeneric, Dictionary<string, object> args) {
			// The work is handed to RunOnMainThread, which passes the converted result and error
			// to the user's block. A missing "result" key makes the dictionary indexer throw
			// KeyNotFoundException.
			TELREVIK.Core.CoreXT.RunOnMainThread (delegate() {
				Action<bool, NSError> callback = _callbackGeneric as Action<bool, NSError>;
				bool result = (bool) Convert.ChangeType (args ["result"], typeof(bool));
				NSError error = _ObjectCache._Create (typeof(NSError), args ["error"] as string) as NSError;
				callback (result, error);
			});
			return null;
		}

		/// <summary>
		/// Because this class overrides DidFinish,
		/// SKStoreProductViewControllerDelegate._InitImplementedMethods sees a declaring type other
		/// than the base and registers the native selector.
		/// </summary>
		internal class _SKStoreProductViewControllerDelegate : SKStoreProductViewControllerDelegate {
			internal EventHandler<EventArgs> _DidFinishHandlers;
			public override void DidFinish (SKStoreProductViewController viewController) {
				if (_DidFinishHandlers != null) _DidFinishHandlers (viewController, EventArgs.Empty);
			}
		}
	}
}
