/*
 * Gives the document-interaction delegate wrapper private fields for its eleven callbacks: eight
 * Actions, and three Funcs whose results are returned. Its constructor builds the native object
 * under a fixed name string.
 */
using System;
using UnityEngine;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.UIKit
{
	public partial class UIDocumentInteractionControllerDelegate : _IosBaseDelegate
	{
		/// <summary>
		/// Keep the delegates registered with the callback cache.
		/// </summary>
		private Action<UIDocumentInteractionController, string> _documentInteractionController_didEndSendingToApplication__handler_ref;
		private Action<UIDocumentInteractionController, string> _documentInteractionController_willBeginSendingToApplication__handler_ref;
		private Action<UIDocumentInteractionController> _documentInteractionControllerDidDismissOpenInMenu__handler_ref;
		private Action<UIDocumentInteractionController> _documentInteractionControllerDidDismissOptionsMenu__handler_ref;
		private Action<UIDocumentInteractionController> _documentInteractionControllerDidEndPreview__handler_ref;
		/// <summary>
		/// Rect is UnityEngine.Rect, the same type the controller's rectForPreviewHandler setter
		/// accepts, so the two must change together.
		/// </summary>
		private Func<UIDocumentInteractionController, Rect> _documentInteractionControllerRectForPreview__handler_ref;
		private Func<UIDocumentInteractionController, UIViewController> _documentInteractionControllerViewControllerForPreview__handler_ref;
		private Func<UIDocumentInteractionController, UIView> _documentInteractionControllerViewForPreview__handler_ref;
		private Action<UIDocumentInteractionController> _documentInteractionControllerWillBeginPreview__handler_ref;
		private Action<UIDocumentInteractionController> _documentInteractionControllerWillPresentOpenInMenu__handler_ref;
		private Action<UIDocumentInteractionController> _documentInteractionControllerWillPresentOptionsMenu__handler_ref;

		/// <summary>
		/// Passes _IosBaseClass._newHelper and a name string to _IosBaseDelegate, the same way
		/// UIPickerViewDelegate does with its own name; no fields are set here.
		/// </summary>
		public UIDocumentInteractionControllerDelegate() : base(_IosBaseClass._newHelper, "UP_UIDocumentInteractionControllerDelegate")
		{
		}
	}
}
