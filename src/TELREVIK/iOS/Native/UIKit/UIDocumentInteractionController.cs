/*
 * Wraps a native document interaction controller identified by Uuid. InteractionController creates
 * one for a URL, and the write-only annotation and UTI setters and PresentOpenInMenu forward to
 * the native side, passing other wrapped objects by their Uuid. The nested delegate turns native
 * callbacks into calls on handler fields: notification callbacks fire event-style handlers with
 * EventArgs, and preview queries ask a single handler and fall back to a default when none is set.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using System;

namespace TELREVIK.iOS.Native.UIKit {
	public partial class UIDocumentInteractionController : NSObject {

		static UIDocumentInteractionController() {
			if (_CoreExtrasInit._initialized) {
			}
		}

		public virtual object annotation {
			set {
				// The value is serialized before crossing to the native side; with no getter, the
				// annotation cannot be read back through this wrapper.
				UP_UIDocumentInteractionController_set_annotation(Uuid, _Serializer._Serialize(value));
			}
		}

		public virtual string UTI {
			set {
				UP_UIDocumentInteractionController_set_UTI(Uuid, value);
			}
		}

		public static UIDocumentInteractionController InteractionController(
			NSURL url
		) {
			// A null URL is sent as an empty string instead of a Uuid; the returned Uuid is
			// wrapped through _ObjectCache, and the as cast gives null for any other type.
			string uuid = UP_UIDocumentInteractionController_interactionControllerWithURL_(url != null ? url.Uuid : "");

			return _ObjectCache._Create(typeof(UIDocumentInteractionController), uuid) as UIDocumentInteractionController;
		}

		public virtual bool PresentOpenInMenu(
			UnityEngine.Rect rect,
			UIView view,
			bool animated
		) {
			// Both arguments cross as strings: the rect through the serializer, and the view by
			// its Uuid, or an empty string when null.
			return UP_UIDocumentInteractionController_presentOpenInMenuFromRect_inView_animated_(Uuid, _Serializer._Serialize(rect), view != null ? view.Uuid : "", animated);
		}

		internal partial class _UIDocumentInteractionControllerDelegate : UIDocumentInteractionControllerDelegate {
			public override void DidEndSendingToApplication(
				UIDocumentInteractionController controller,
				string application
			) {
				// Each notification callback checks its handler field first, so with nothing
				// subscribed it does nothing rather than invoking a null delegate.
				if(_DidEndSendingToApplicationHandlers != null) {
					_DidEndSendingToApplicationHandlers(controller, new DidEndSendingToApplicationEventArgs(application));
				}
			}
			
			public override void WillBeginSendingToApplication (
				UIDocumentInteractionController controller,
				string application
			) {
				if(_WillBeginSendingToApplicationHandlers != null) {
					_WillBeginSendingToApplicationHandlers(controller, new WillBeginSendingToApplicationEventArgs(application));
				}
			}
			
			public override void DidDismissOpenInMenu(
				UIDocumentInteractionController controller
			) {
				if(_DidDismissOpenInMenuHandlers != null) {
					// These callbacks carry no data beyond the controller, so handlers receive
					// EventArgs.Empty.
					_DidDismissOpenInMenuHandlers(controller, EventArgs.Empty);
				}
			}
			
			public override void DidDismissOptionsMenu(
				UIDocumentInteractionController controller
			) {
				if(_DidDismissOptionsMenuHandlers != null) {
					_DidDismissOptionsMenuHandlers(controller, EventArgs.Empty);
				}
			}
			
			public  override void DidEndPreview (
				UIDocumentInteractionController controller
			) {
				if(_DidEndPreviewHandlers != null) {
					_DidEndPreviewHandlers(controller, EventArgs.Empty);
				}
			}
			
			public override UnityEngine.Rect RectForPreview(
				UIDocumentInteractionController controller
			) {
				// Value-returning callbacks use a single handler; without one, the preview rect is
				// a default Rect with every field zero.
				if(_RectForPreviewHandler != null) {
					return _RectForPreviewHandler(controller);
				}
				return new UnityEngine.Rect();
			}
			
			public override UIViewController ViewControllerForPreview(
				UIDocumentInteractionController controller
			) {
				if(_ViewControllerForPreviewHandler != null) {
					return _ViewControllerForPreviewHandler(controller);
				}
				// With no handler, no view controller is supplied for the preview.
				return null;
			}

			public override UIView ViewForPreview(
				UIDocumentInteractionController controller
			) {
				if(_ViewForPreviewHandler != null) {
					return _ViewForPreviewHandler(controller);
				}
				return null;
			}
			
			public override void WillBeginPreview(
				UIDocumentInteractionController controller
			) {
				if(_WillBeginPreviewHandlers != null) {
					_WillBeginPreviewHandlers(controller, EventArgs.Empty);
				}
			}
			
			public override void WillPresentOpenInMenu(
				UIDocumentInteractionController controller
			) {
				if(_WillPresentOpenInMenuHandlers != null) {
					_WillPresentOpenInMenuHandlers(controller, EventArgs.Empty);
				}
			}
			
			public override void WillPresentOptionsMenu(
				UIDocumentInteractionController controller
			) {
				if(_WillPresentOptionsMenuHandlers != null) {
					_WillPresentOptionsMenuHandlers(controller, EventArgs.Empty);
				}
			}
		}

		public partial class DidEndSendingToApplicationEventArgs : EventArgs {
			public DidEndSendingToApplicationEventArgs(
				string application
			) {
				this.application = application;
			}
		}
		
		public partial class WillBeginSendingToApplicationEventArgs : EventArgs {
			public WillBeginSendingToApplicationEventArgs(
				string application
			) {
				this.application = application;
			}
		}
	}
}
