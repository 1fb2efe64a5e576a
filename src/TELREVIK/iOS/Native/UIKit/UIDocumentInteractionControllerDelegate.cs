/*
 * Links the iOS document-interaction delegate protocol to C# so that a subclass only has to
 * override the virtual callbacks it cares about. At setup, _InitImplementedMethods uses reflection
 * to find which virtuals a subclass overrides. For each one it stores the bound delegate in its
 * _ref field and passes it through a write-only property, which registers it in _CallbackCache and
 * sends the resulting key to the native object named by Uuid. It then reports the matching
 * Objective-C selectors as implemented optionals. Each registration pairs the delegate with a
 * static dispatcher that rebuilds the controller from an argument dictionary. Notification
 * dispatchers defer the handler to the main thread, while value-returning ones run it at once and
 * serialize its result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.Core;
using Object = System.Object;

namespace TELREVIK.iOS.Native.UIKit
{
	public partial class UIDocumentInteractionControllerDelegate : _IosBaseDelegate
	{
		/// <summary>
		/// Each native setter takes this object's Uuid and either a callback-cache key or an empty
		/// string; the properties below are the only callers shown and pick between the two.
		/// </summary>
		[DllImport("__Internal")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionController_didEndSendingToApplication__handler(string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionController_willBeginSendingToApplication__handler(string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidDismissOpenInMenu__handler(string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidDismissOptionsMenu__handler(string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidEndPreview__handler(string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerRectForPreview__handler(string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerViewControllerForPreview__handler(string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerViewForPreview__handler(string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillBeginPreview__handler(string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillPresentOpenInMenu__handler(string objUuid, string value);
		[DllImport("__Internal")]
		protected static extern void UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillPresentOptionsMenu__handler(string objUuid, string value);
		/// <summary>
		/// Reading _CoreExtrasInit._initialized touches that class, so the runtime runs its type
		/// initializer before this type is first used; the branch body is empty, so only the field
		/// access matters.
		/// </summary>
		static UIDocumentInteractionControllerDelegate ()
		{
			if (_CoreExtrasInit._initialized) {
			}
		}

		/// <summary>
		/// Write-only bridge property with no backing field. A non-null handler is added to
		/// _CallbackCache together with its static dispatcher, and the returned key goes to native;
		/// assigning null sends "" instead.
		/// </summary>
		private System.Action<UIDocumentInteractionController, string> _documentInteractionController_didEndSendingToApplication__handler {
			set { UP_UIDocumentInteractionControllerDelegate_set__documentInteractionController_didEndSendingToApplication__handler(Uuid, value != null ? _CallbackCache._Add(_set__documentInteractionController_didEndSendingToApplication__handler_value_callback, value, this) : ""); }
		}

		/// <summary>
		/// Same registration pattern as the property above, for the notification sent before the
		/// document goes to another application.
		/// </summary>
		private System.Action<UIDocumentInteractionController, string> _documentInteractionController_willBeginSendingToApplication__handler {
			set { UP_UIDocumentInteractionControllerDelegate_set__documentInteractionController_willBeginSendingToApplication__handler(Uuid, value != null ? _CallbackCache._Add(_set__documentInteractionController_willBeginSendingToApplication__handler_value_callback, value, this) : ""); }
		}

		/// <summary>
		/// Each single-argument Action property here and below follows the same pattern: the cache
		/// key is paired with a dispatcher that queues the handler on the main thread.
		/// </summary>
		private System.Action<UIDocumentInteractionController> _documentInteractionControllerDidDismissOpenInMenu__handler {
			set { UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidDismissOpenInMenu__handler(Uuid, value != null ? _CallbackCache._Add(_set__documentInteractionControllerDidDismissOpenInMenu__handler_value_callback, value, this) : ""); }
		}

		private System.Action<UIDocumentInteractionController> _documentInteractionControllerDidDismissOptionsMenu__handler {
			set { UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidDismissOptionsMenu__handler(Uuid, value != null ? _CallbackCache._Add(_set__documentInteractionControllerDidDismissOptionsMenu__handler_value_callback, value, this) : ""); }
		}

		private System.Action<UIDocumentInteractionController> _documentInteractionControllerDidEndPreview__handler {
			set { UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerDidEndPreview__handler(Uuid, value != null ? _CallbackCache._Add(_set__documentInteractionControllerDidEndPreview__handler_value_callback, value, this) : ""); }
		}

		/// <summary>
		/// Func-typed bridge: the dispatcher paired with it returns the handler's Rect in
		/// serialized form, so the native side can receive a value back.
		/// </summary>
		private System.Func<UIDocumentInteractionController, Rect> _documentInteractionControllerRectForPreview__handler {
			set { UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerRectForPreview__handler(Uuid, value != null ? _CallbackCache._Add(_set__documentInteractionControllerRectForPreview__handler_value_callback, value, this) : ""); }
		}

		/// <summary>
		/// Registers a handler whose UIViewController result is serialized by its dispatcher and
		/// handed back to the native caller.
		/// </summary>
		private System.Func<UIDocumentInteractionController, UIViewController> _documentInteractionControllerViewControllerForPreview__handler {
			set { UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerViewControllerForPreview__handler(Uuid, value != null ? _CallbackCache._Add(_set__documentInteractionControllerViewControllerForPreview__handler_value_callback, value, this) : ""); }
		}

		/// <summary>
		/// Registers a handler whose UIView result is serialized by its dispatcher and returned to
		/// native in the same way.
		/// </summary>
		private System.Func<UIDocumentInteractionController, UIView> _documentInteractionControllerViewForPreview__handler {
			set { UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerViewForPreview__handler(Uuid, value != null ? _CallbackCache._Add(_set__documentInteractionControllerViewForPreview__handler_value_callback, value, this) : ""); }
		}

		private System.Action<UIDocumentInteractionController> _documentInteractionControllerWillBeginPreview__handler {
			set { UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillBeginPreview__handler(Uuid, value != null ? _CallbackCache._Add(_set__documentInteractionControllerWillBeginPreview__handler_value_callback, value, this) : ""); }
		}

		private System.Action<UIDocumentInteractionController> _documentInteractionControllerWillPresentOpenInMenu__handler {
			set { UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillPresentOpenInMenu__handler(Uuid, value != null ? _CallbackCache._Add(_set__documentInteractionControllerWillPresentOpenInMenu__handler_value_callback, value, this) : ""); }
		}

		private System.Action<UIDocumentInteractionController> _documentInteractionControllerWillPresentOptionsMenu__handler {
			set { UP_UIDocumentInteractionControllerDelegate_set__documentInteractionControllerWillPresentOptionsMenu__handler(Uuid, value != null ? _CallbackCache._Add(_set__documentInteractionControllerWillPresentOptionsMenu__handler_value_callback, value, this) : ""); }
		}


		/// <summary>
		/// Detects overrides by building a delegate for each virtual on this instance. Virtual
		/// dispatch binds it to the most-derived override, so Method.DeclaringType differs from
		/// this type whenever any subclass overrides it. Example: a subclass overriding only
		/// DidEndPreview and WillBeginPreview yields two registrations and a two-entry selector
		/// list.
		/// </summary>
		protected override void _InitImplementedMethods()
		{
			// Lets the base class run its own setup before this type adds its protocol selectors.
			base._InitImplementedMethods();
			var thisType = typeof(UIDocumentInteractionControllerDelegate);
			var implementedSelectors = new List<string>();
			// DidEndSendingToApplication not overridden means DeclaringType equals thisType, so
			// nothing is registered and native never sees this selector.
			if (new Action<UIDocumentInteractionController, string>(DidEndSendingToApplication).Method.DeclaringType != thisType) {
				// The delegate goes into the _ref field first and then into the setter, so the
				// instance holds the same delegate object that the cache was given.
				_documentInteractionController_didEndSendingToApplication__handler_ref = DidEndSendingToApplication;
				_documentInteractionController_didEndSendingToApplication__handler = _documentInteractionController_didEndSendingToApplication__handler_ref;
				// Selector strings must match the Objective-C protocol selectors exactly,
				// including every colon; one per argument.
				implementedSelectors.Add("documentInteractionController:didEndSendingToApplication:");
			}
			if (new Action<UIDocumentInteractionController, string>(WillBeginSendingToApplication).Method.DeclaringType != thisType) {
				_documentInteractionController_willBeginSendingToApplication__handler_ref = WillBeginSendingToApplication;
				_documentInteractionController_willBeginSendingToApplication__handler = _documentInteractionController_willBeginSendingToApplication__handler_ref;
				implementedSelectors.Add("documentInteractionController:willBeginSendingToApplication:");
			}
			if (new Action<UIDocumentInteractionController>(DidDismissOpenInMenu).Method.DeclaringType != thisType) {
				_documentInteractionControllerDidDismissOpenInMenu__handler_ref = DidDismissOpenInMenu;
				_documentInteractionControllerDidDismissOpenInMenu__handler = _documentInteractionControllerDidDismissOpenInMenu__handler_ref;
				implementedSelectors.Add("documentInteractionControllerDidDismissOpenInMenu:");
			}
			if (new Action<UIDocumentInteractionController>(DidDismissOptionsMenu).Method.DeclaringType != thisType) {
				_documentInteractionControllerDidDismissOptionsMenu__handler_ref = DidDismissOptionsMenu;
				_documentInteractionControllerDidDismissOptionsMenu__handler = _documentInteractionControllerDidDismissOptionsMenu__handler_ref;
				implementedSelectors.Add("documentInteractionControllerDidDismissOptionsMenu:");
			}
			if (new Action<UIDocumentInteractionController>(DidEndPreview).Method.DeclaringType != thisType) {
				_documentInteractionControllerDidEndPreview__handler_ref = DidEndPreview;
				_documentInteractionControllerDidEndPreview__handler = _documentInteractionControllerDidEndPreview__handler_ref;
				implementedSelectors.Add("documentInteractionControllerDidEndPreview:");
			}
			// Value-returning callbacks use Func delegates, but detection and registration work
			// the same way as for the Action-based ones.
			if (new Func<UIDocumentInteractionController, Rect>(RectForPreview).Method.DeclaringType != thisType) {
				_documentInteractionControllerRectForPreview__handler_ref = RectForPreview;
				_documentInteractionControllerRectForPreview__handler = _documentInteractionControllerRectForPreview__handler_ref;
				implementedSelectors.Add("documentInteractionControllerRectForPreview:");
			}
			if (new Func<UIDocumentInteractionController, UIViewController>(ViewControllerForPreview).Method.DeclaringType != thisType) {
				_documentInteractionControllerViewControllerForPreview__handler_ref = ViewControllerForPreview;
				_documentInteractionControllerViewControllerForPreview__handler = _documentInteractionControllerViewControllerForPreview__handler_ref;
				implementedSelectors.Add("documentInteractionControllerViewControllerForPreview:");
			}
			if (new Func<UIDocumentInteractionController, UIView>(ViewForPreview).Method.DeclaringType != thisType) {
				_documentInteractionControllerViewForPreview__handler_ref = ViewForPreview;
				_documentInteractionControllerViewForPreview__handler = _documentInteractionControllerViewForPreview__handler_ref;
				implementedSelectors.Add("documentInteractionControllerViewForPreview:");
			}
			if (new Action<UIDocumentInteractionController>(WillBeginPreview).Method.DeclaringType != thisType) {
				_documentInteractionControllerWillBeginPreview__handler_ref = WillBeginPreview;
				_documentInteractionControllerWillBeginPreview__handler = _documentInteractionControllerWillBeginPreview__handler_ref;
				implementedSelectors.Add("documentInteractionControllerWillBeginPreview:");
			}
			if (new Action<UIDocumentInteractionController>(WillPresentOpenInMenu).Method.DeclaringType != thisType) {
				_documentInteractionControllerWillPresentOpenInMenu__handler_ref = WillPresentOpenInMenu;
				_documentInteractionControllerWillPresentOpenInMenu__handler = _documentInteractionControllerWillPresentOpenInMenu__handler_ref;
				implementedSelectors.Add("documentInteractionControllerWillPresentOpenInMenu:");
			}
			if (new Action<UIDocumentInteractionController>(WillPresentOptionsMenu).Method.DeclaringType != thisType) {
				_documentInteractionControllerWillPresentOptionsMenu__handler_ref = WillPresentOptionsMenu;
				_documentInteractionControllerWillPresentOptionsMenu__handler = _documentInteractionControllerWillPresentOptionsMenu__handler_ref;
				implementedSelectors.Add("documentInteractionControllerWillPresentOptionsMenu:");
			}
			// When no virtual is overridden the list stays empty and no native call is made at
			// all.
			if (implementedSelectors.Count > 0) {
				// The whole list is serialized into one string and sent in a single call keyed by
				// this object's Uuid.
				UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(implementedSelectors));
			}
		}

		/// <summary>
		/// Default no-op implementations. Because only overridden methods are registered, native
		/// code never routes a callback to these bodies through the bridge.
		/// </summary>
		public virtual void DidEndSendingToApplication(UIDocumentInteractionController controller, string application)
		{
		}

		public virtual void WillBeginSendingToApplication(UIDocumentInteractionController controller, string application)
		{
		}

		public virtual void DidDismissOpenInMenu(UIDocumentInteractionController controller)
		{
		}

		public virtual void DidDismissOptionsMenu(UIDocumentInteractionController controller)
		{
		}

		public virtual void DidEndPreview(UIDocumentInteractionController controller)
		{
		}

		/// <summary>
		/// Returns an all-zero Rect only if called directly; with no override, the selector is
		/// never reported to native.
		/// </summary>
		public virtual Rect RectForPreview(UIDocumentInteractionController controller)
		{
			return default(Rect);
		}

		/// <summary>
		/// Default returns null; it is only reached by a direct call, since an unoverridden method
		/// is not registered.
		/// </summary>
		public virtual UIViewController ViewControllerForPreview(UIDocumentInteractionController controller)
		{
			return null;
		}

		public virtual UIView ViewForPreview(UIDocumentInteractionController controller)
		{
			return null;
		}

		public virtual void WillBeginPreview(UIDocumentInteractionController controller)
		{
		}

		public virtual void WillPresentOpenInMenu(UIDocumentInteractionController controller)
		{
		}

		public virtual void WillPresentOptionsMenu(UIDocumentInteractionController controller)
		{
		}


		/// <summary>
		/// Static dispatcher that receives the cached delegate and the argument dictionary. The
		/// work is queued through CoreXT.RunOnMainThread and the method returns null, so the native
		/// caller gets no value from the handler.
		/// </summary>
		private static object _set__documentInteractionController_didEndSendingToApplication__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				// The cast succeeds only because this dispatcher is paired with a handler of
				// exactly this Action type at registration.
				var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController, string>;
				// args["controller"] is read as a string and handed to _ObjectCache._Create to get
				// a UIDocumentInteractionController wrapper; a missing key makes the indexer throw
				// inside the queued work.
				var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
				// Using 'as' means a non-string value reaches the handler as null rather than
				// raising a cast error.
				var application = args["application"] as string;
				_callback(controller, application);
				
			});
			return null;
		}

		/// <summary>
		/// Mirrors the previous dispatcher, for the notification sent before sending begins; the
		/// controller and application keys are read the same way.
		/// </summary>
		private static object _set__documentInteractionController_willBeginSendingToApplication__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController, string>;
				var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
				var application = args["application"] as string;
				_callback(controller, application);
				
			});
			return null;
		}

		/// <summary>
		/// Single-argument notification dispatchers from here on share one shape: cast the
		/// delegate, rebuild the controller, invoke on the main thread and return null at once.
		/// </summary>
		private static object _set__documentInteractionControllerDidDismissOpenInMenu__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
				var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
				_callback(controller);
				
			});
			return null;
		}

		/// <summary>
		/// Same as the open-in-menu dispatcher, but paired with the options-menu dismissal handler.
		/// </summary>
		private static object _set__documentInteractionControllerDidDismissOptionsMenu__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
				var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
				_callback(controller);
				
			});
			return null;
		}

		/// <summary>
		/// Dispatches the end-of-preview notification through the same deferred main-thread path.
		/// </summary>
		private static object _set__documentInteractionControllerDidEndPreview__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
				var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
				_callback(controller);
				
			});
			return null;
		}

		/// <summary>
		/// Unlike the notification dispatchers, this runs the handler synchronously on the calling
		/// thread, because its Rect must be serialized and returned before the method exits.
		/// </summary>
		private static object _set__documentInteractionControllerRectForPreview__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as System.Func<UIDocumentInteractionController, Rect>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			return _Serializer._Serialize(_callback(controller));
		}

		/// <summary>
		/// Synchronous like the Rect dispatcher; whatever the handler returns, including null, is
		/// passed to _Serializer._Serialize and becomes the native reply.
		/// </summary>
		private static object _set__documentInteractionControllerViewControllerForPreview__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as System.Func<UIDocumentInteractionController, UIViewController>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			return _Serializer._Serialize(_callback(controller));
		}

		/// <summary>
		/// Same synchronous path as the view-controller dispatcher, returning the serialized
		/// UIView.
		/// </summary>
		private static object _set__documentInteractionControllerViewForPreview__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as System.Func<UIDocumentInteractionController, UIView>;
			var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
			return _Serializer._Serialize(_callback(controller));
		}

		/// <summary>
		/// Queues the will-begin-preview handler on the main thread and returns null immediately.
		/// </summary>
		private static object _set__documentInteractionControllerWillBeginPreview__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
				var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
				_callback(controller);
				
			});
			return null;
		}

		/// <summary>
		/// Queues the will-present-open-in-menu handler through the same deferred path.
		/// </summary>
		private static object _set__documentInteractionControllerWillPresentOpenInMenu__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
				var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
				_callback(controller);
				
			});
			return null;
		}

		/// <summary>
		/// Queues the will-present-options-menu handler, with the same cast and controller lookup
		/// as the other notifications.
		/// </summary>
		private static object _set__documentInteractionControllerWillPresentOptionsMenu__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread(() => {
				var _callback = _callbackGeneric as System.Action<UIDocumentInteractionController>;
				var controller = _ObjectCache._Create(typeof(UIDocumentInteractionController), args["controller"] as string) as UIDocumentInteractionController;
				_callback(controller);
				
			});
			return null;
		}
	}
}
