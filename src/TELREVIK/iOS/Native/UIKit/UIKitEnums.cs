/*
 * Mirrors native enums with explicit values that must equal the integers native calls send, since
 * UIDevice casts the raw idiom int straight to UIUserInterfaceIdiom.
 */
namespace TELREVIK.iOS.Native.UIKit
{
	public enum UIUserInterfaceIdiom
	{
		Unspecified = -1,
		Phone = 0,
		Pad = 1
	}

	public enum NSTextAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2,
		Justified = 3,
		Natural = 4
	}

	public enum UIImagePickerControllerSourceType
	{
		PhotoLibrary = 0,
		Camera = 1,
		SavedPhotosAlbum = 2
	}

	public enum UIImagePickerControllerCameraDevice
	{
		Rear = 0,
		Front = 1
	}
}
