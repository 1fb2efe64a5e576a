/*
 * Base class for native product view controller delegates. _InitImplementedMethods checks whether
 * a subclass overrides DidFinish. If it does, it registers a callback with native code through the
 * private setter and announces the selector via UP_ProtocolBase_add_optionals, so native code
 * learns only of methods a subclass implements. The static callback later converts the native
 * argument and runs the override on the main thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.StoreKit {
	
	public class SKStoreProductViewControllerDelegate : _IosBaseDelegate {
		
		static SKStoreProductViewControllerDelegate () {
			if (_IAPInit._initialized == false) return;
		}
		
		public SKStoreProductViewControllerDelegate () : base (_IosBaseClass._newHelper, "UP_SKStoreProductViewControllerDelegate") {}
		
		[DllImport ("__Internal")]
		protected static extern void UP_SKStoreProductViewControllerDelegate_set__productViewControllerDidFinish__handler (string objUuid, string value);
		private Action<SKStoreProductViewController> _productViewControllerDidFinish__handler_ref;
		private Action<SKStoreProductViewController> _productViewControllerDidFinish__handler {
			set { UP_SKStoreProductViewControllerDelegate_set__productViewControllerDidFinish__handler (base.Uuid, ((value != null) ? _CallbackCache._Add (_set__productViewControllerDidFinish__handler_value_callback, value, this) : "")); }
		}
		protected override void _InitImplementedMethods () {
			base._InitImplementedMethods();
			Type baseType = typeof(SKStoreProductViewControllerDelegate);
			List<string> selectors = new List<string> ();
			// The delegate binds to the most derived override, so its Method.DeclaringType is the
			// subclass when DidFinish is overridden. For a plain
			// SKStoreProductViewControllerDelegate it equals baseType, the list stays empty and
			// nothing is sent.
			if (new Action<SKStoreProductViewController>(DidFinish).Method.DeclaringType != baseType) {
				// The field keeps the same delegate instance that the setter registers with native
				// code.
				_productViewControllerDidFinish__handler_ref = DidFinish;
				_productViewControllerDidFinish__handler = _productViewControllerDidFinish__handler_ref;
				selectors.Add ("productViewControllerDidFinish:");
			}
			if (selectors.Count > 0) _IosBaseDelegate.UP_ProtocolBase_add_optionals (base.Uuid, _Serializer._Serialize (selectors));
		}
		
		public virtual void DidFinish (SKStoreProductViewController viewController) {}
		
		private static object _set__productViewControllerDidFinish__handler_value_callback (Delegate _callbackGeneric, Dictionary<string, object> args) {
			TELREVIK.Core.CoreXT.RunOnMainThread (delegate() {
				Action<SKStoreProductViewController> callback = _callbackGeneric as Action<SKStoreProductViewController>;
				// The "viewController" argument is read with as string, so a non-string value
				// reaches _ObjectCache._Create as null.
				SKStoreProductViewController viewController = _ObjectCache._Create (typeof(SKStoreProductViewController), args ["viewController"] as string) as SKStoreProductViewController;
				callback (viewController);
			});
			return null;
		}
	}
}
