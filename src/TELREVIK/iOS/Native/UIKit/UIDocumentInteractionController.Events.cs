/*
 * Exposes a native document interaction controller's delegate callbacks as C# events and set-only
 * handler properties. Every event add and every handler set calls _Adapter. _Adapter creates the
 * shared _UIDocumentInteractionControllerDelegate on first use, makes sure it is the native
 * delegate, and returns it so the handler can be stored in its fields. Removes touch only an
 * adapter that already exists. The public Delegate property reads and writes the same native
 * delegate slot by Uuid string, so it and the adapter compete for that one slot.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.UIKit {
	public partial class UIDocumentInteractionController : NSObject {

		/// <summary>
		/// These bindings are private, so only this class calls them; the rect and view for the
		/// Open In menu also cross as strings.
		/// </summary>
		[DllImport ("__Internal")]
		private static extern string UP_UIDocumentInteractionController_interactionControllerWithURL_(string url);
		[DllImport ("__Internal")]
		private static extern void UP_UIDocumentInteractionController_set_UTI(string objUuid, string value);
		[DllImport ("__Internal")]
		private static extern void UP_UIDocumentInteractionController_set_annotation(string objUuid, string value);
		[DllImport ("__Internal")]
		private static extern bool UP_UIDocumentInteractionController_presentOpenInMenuFromRect_inView_animated_(string objUuid, string rect, string view, bool animated);
		[DllImport ("__Internal")]
		private static extern string UP_UIDocumentInteractionController_get_delegate(string objUuid);
		[DllImport ("__Internal")]
		private static extern void UP_UIDocumentInteractionController_set_delegate(string objUuid, string value);

		/// <summary>
		/// Made on the first event handler or handler set, and shared by all of them.
		/// </summary>
		private _UIDocumentInteractionControllerDelegate _Delegate;

		/// <summary>
		/// Hands the helper to NSObject and adds no setup of its own; the adapter is not created
		/// here.
		/// </summary>
		public UIDocumentInteractionController(_IosBaseClass._NewHelper helper) : base(helper) {
		}

		/// <summary>
		/// Each get asks the native side anew and wraps the returned string through _ObjectCache.
		/// Each set sends an empty string for null and the delegate's Uuid otherwise.
		/// </summary>
		public virtual UIDocumentInteractionControllerDelegate Delegate {
			get {
				return _ObjectCache._Create(typeof(UIDocumentInteractionControllerDelegate), UP_UIDocumentInteractionController_get_delegate(Uuid)) as UIDocumentInteractionControllerDelegate;
			}
			set {
				UP_UIDocumentInteractionController_set_delegate(Uuid, (value == null) ? "" : value.Uuid);
			}
		}

		/// <summary>
		/// Installs _Delegate, replacing a delegate assigned through Delegate.
		/// </summary>
		private _UIDocumentInteractionControllerDelegate _Adapter() {
			if (_Delegate == null) {
				_Delegate = new _UIDocumentInteractionControllerDelegate();
			}
			// The comparison reads the native delegate back through the Delegate getter, so every
			// add or set costs a native call. Assigning Delegate after subscribing takes the
			// adapter out of the slot until the next add or set puts it back here.
			if (Delegate != _Delegate) {
				Delegate = _Delegate;
			}
			return _Delegate;
		}

		public event EventHandler<DidEndSendingToApplicationEventArgs> DidEndSendingToApplication {
			// Adding the same handler twice stores it twice in the multicast field, and each
			// remove takes out one copy. Removing before any add does nothing, and removing the
			// last handler leaves the adapter installed.
			add { _Adapter()._DidEndSendingToApplicationHandlers += value; }
			remove { if (_Delegate != null) { _Delegate._DidEndSendingToApplicationHandlers -= value; } }
		}

		public event EventHandler<WillBeginSendingToApplicationEventArgs> WillBeginSendingToApplication {
			add { _Adapter()._WillBeginSendingToApplicationHandlers += value; }
			remove { if (_Delegate != null) { _Delegate._WillBeginSendingToApplicationHandlers -= value; } }
		}

		public event EventHandler<EventArgs> DidDismissOpenInMenu {
			add { _Adapter()._DidDismissOpenInMenuHandlers += value; }
			remove { if (_Delegate != null) { _Delegate._DidDismissOpenInMenuHandlers -= value; } }
		}

		public event EventHandler<EventArgs> DidDismissOptionsMenu {
			add { _Adapter()._DidDismissOptionsMenuHandlers += value; }
			remove { if (_Delegate != null) { _Delegate._DidDismissOptionsMenuHandlers -= value; } }
		}

		public event EventHandler<EventArgs> DidEndPreview {
			add { _Adapter()._DidEndPreviewHandlers += value; }
			remove { if (_Delegate != null) { _Delegate._DidEndPreviewHandlers -= value; } }
		}

		public event EventHandler<EventArgs> WillBeginPreview {
			add { _Adapter()._WillBeginPreviewHandlers += value; }
			remove { if (_Delegate != null) { _Delegate._WillBeginPreviewHandlers -= value; } }
		}

		public event EventHandler<EventArgs> WillPresentOpenInMenu {
			add { _Adapter()._WillPresentOpenInMenuHandlers += value; }
			remove { if (_Delegate != null) { _Delegate._WillPresentOpenInMenuHandlers -= value; } }
		}

		public event EventHandler<EventArgs> WillPresentOptionsMenu {
			add { _Adapter()._WillPresentOptionsMenuHandlers += value; }
			remove { if (_Delegate != null) { _Delegate._WillPresentOptionsMenuHandlers -= value; } }
		}

		public Func<UIDocumentInteractionController, UnityEngine.Rect> rectForPreviewHandler {
			// Assignment replaces any earlier function instead of combining with it, and even
			// assigning null still creates and installs the adapter.
			set { _Adapter()._RectForPreviewHandler = value; }
		}

		public Func<UIDocumentInteractionController, UIViewController> viewControllerForPreviewHandler {
			set { _Adapter()._ViewControllerForPreviewHandler = value; }
		}

		public Func<UIDocumentInteractionController, UIView> viewForPreviewHandler {
			set { _Adapter()._ViewForPreviewHandler = value; }
		}

		internal partial class _UIDocumentInteractionControllerDelegate {
			/// <summary>
			/// Each event's subscribers live in one multicast field, filled and drained only by the
			/// event accessors above.
			/// </summary>
			internal EventHandler<DidEndSendingToApplicationEventArgs> _DidEndSendingToApplicationHandlers;
			internal EventHandler<WillBeginSendingToApplicationEventArgs> _WillBeginSendingToApplicationHandlers;
			internal EventHandler<EventArgs> _DidDismissOpenInMenuHandlers;
			internal EventHandler<EventArgs> _DidDismissOptionsMenuHandlers;
			internal EventHandler<EventArgs> _DidEndPreviewHandlers;
			internal EventHandler<EventArgs> _WillBeginPreviewHandlers;
			internal EventHandler<EventArgs> _WillPresentOpenInMenuHandlers;
			internal EventHandler<EventArgs> _WillPresentOptionsMenuHandlers;
			/// <summary>
			/// Each preview field holds at most one function, since the setters assign rather than
			/// add.
			/// </summary>
			internal Func<UIDocumentInteractionController, UnityEngine.Rect> _RectForPreviewHandler;
			internal Func<UIDocumentInteractionController, UIViewController> _ViewControllerForPreviewHandler;
			internal Func<UIDocumentInteractionController, UIView> _ViewForPreviewHandler;
		}

		public partial class DidEndSendingToApplicationEventArgs {
			/// <summary>
			/// The field is readonly with no initializer, so only a constructor of this class can
			/// set it.
			/// </summary>
			public readonly string application;
		}

		public partial class WillBeginSendingToApplicationEventArgs {
			public readonly string application;
		}
	}
}
