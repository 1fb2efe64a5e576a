/*
 * Base delegate for native requests that binds the failure and finish callbacks only when a
 * subclass overrides DidFail or DidFinish. Each bound method goes through a write-only setter that
 * stores a static helper in _CallbackCache and hands the key to native code. The helper later
 * rebuilds the request and error objects and calls the method inside RunOnMainThread. The
 * overridden selectors are then reported to native code in one serialized list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.StoreKit
{
	public class SKRequestDelegate : _IosBaseDelegate
	{

		/// <summary>
		/// Hold the bound delegates assigned in _InitImplementedMethods; they stay null for methods
		/// a subclass does not override.
		/// </summary>
		private Action<SKRequest, NSError> _request_didFailWithError__handler_ref;
		private Action<SKRequest> _requestDidFinish__handler_ref;

		[DllImport("__Internal", EntryPoint="UP_SKRequestDelegate_set__request_didFailWithError__handler")]
		protected static extern void UP_SKRequestDelegate_set__request_didFailWithError__handler(string objUuid, string value);
		
    	/// <summary>
    	/// Null sends an empty key; a non-null value is cached with its static helper and this
    	/// delegate, and the returned key is sent together with Uuid.
    	/// </summary>
    	private Action<SKRequest, NSError> _request_didFailWithError__handler {
    		set {
    			UP_SKRequestDelegate_set__request_didFailWithError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__request_didFailWithError__handler_value_callback, value, this));
    		}
    	}
    	/// <summary>
    	/// The error arrives as a handle string under "error" and, like the request, is resolved
    	/// through _ObjectCache before the handler runs inside RunOnMainThread; the helper returns
    	/// null.
    	/// </summary>
    	private static _CallbackCache.HelperDelegate _set__request_didFailWithError__handler_value_callback = delegate(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(() => {
				Action<SKRequest, NSError> _callbackTypedSpecified = _callbackGeneric as Action<SKRequest, NSError>;
				SKRequest request = _ObjectCache._Create(typeof(SKRequest), args["request"] as string) as SKRequest;
				NSError error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
				_callbackTypedSpecified(request, error);
				return;
			});
			return null;
		};

		[DllImport("__Internal", EntryPoint="UP_SKRequestDelegate_set__requestDidFinish__handler")]
		protected static extern void UP_SKRequestDelegate_set__requestDidFinish__handler(string objUuid, string value);
		
    	private Action<SKRequest> _requestDidFinish__handler {
    		set {
    			UP_SKRequestDelegate_set__requestDidFinish__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__requestDidFinish__handler_value_callback, value, this));
    		}
    	}
    	private static _CallbackCache.HelperDelegate _set__requestDidFinish__handler_value_callback = delegate(Delegate _callbackGeneric, Dictionary<string, object> args) {
			CoreXT.RunOnMainThread(() => {
				Action<SKRequest> _callbackTypedSpecified = _callbackGeneric as Action<SKRequest>;
				SKRequest request = _ObjectCache._Create(typeof(SKRequest), args["request"] as string) as SKRequest;
				_callbackTypedSpecified(request);
				return;
			});
			return null;
		};


		static SKRequestDelegate()
		{
			// reading the flag runs the native store initialization
			if (_IAPInit._initialized) {
			}
		}
		
		/// <summary>
		/// Protected, so instances come only from subclasses, which supply the helper and their
		/// native class name.
		/// </summary>
		protected SKRequestDelegate(_IosBaseClass._NewHelper helper, string className) : base(helper, className) {
		}

		protected override void _InitImplementedMethods()
		{
			base._InitImplementedMethods();
			
			// Same override test as in the observer: a subclass overriding only DidFinish makes
			// DidFinish's DeclaringType differ from SKRequestDelegate, so just "requestDidFinish:"
			// is bound and sent, and overriding neither sends nothing.
			Type baseDeclaredType = typeof(SKRequestDelegate);

			List<string> implementedMethods = new List<string>();
						
			// The following method implementations are added to the corresponding
			// native class only if
			// (a) they are overridden, and
			// (b) they are optional, or we are forcing their presence
			//     in the native class.

			
			if (new Action<SKRequest, NSError>(DidFail).Method.DeclaringType != baseDeclaredType) {
				_request_didFailWithError__handler_ref = DidFail;
				_request_didFailWithError__handler = _request_didFailWithError__handler_ref;
				implementedMethods.Add("request:didFailWithError:");
			}

			
			if (new Action<SKRequest>(DidFinish).Method.DeclaringType != baseDeclaredType) {
				_requestDidFinish__handler_ref = DidFinish;
				_requestDidFinish__handler = _requestDidFinish__handler_ref;
				implementedMethods.Add("requestDidFinish:");
			}
			
			if (implementedMethods.Count > 0) {
				_IosBaseDelegate.UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(implementedMethods));
			}
		}
		
		public virtual void DidFail(SKRequest request, NSError error) {
		}

		public virtual void DidFinish(SKRequest request) {
		}
	}
}
