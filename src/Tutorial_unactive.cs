/*
 * Scales this object's GUITexture inset once at startup by a factor picked from the exact screen
 * width, leaving the inset's position unchanged.
 */
using UnityEngine;

public class Tutorial_unactive : MonoBehaviour
{
	public virtual void  Start (){
		float width = 0;
		float height = 0;
		width = guiTexture.pixelInset.width;
		height = guiTexture.pixelInset.height;
		// Widths are matched exactly, so any other width keeps the authored size; for example a
		// 100 by 50 inset becomes 200 by 100 at 2048, 270 by 135 at 2732 and 114 by 57 at 1136.
		if(Screen.width == 2048){
			float scaledWidth = width* 2;
			Rect wider = guiTexture.pixelInset; wider.width = scaledWidth; guiTexture.pixelInset = wider;
			float scaledHeight = height* 2;
			Rect taller = guiTexture.pixelInset; taller.height = scaledHeight; guiTexture.pixelInset = taller;
		}
		else if(Screen.width == 2732){
			float scaledWidth = width* 2.7f;
			Rect wider = guiTexture.pixelInset; wider.width = scaledWidth; guiTexture.pixelInset = wider;
			float scaledHeight = height* 2.7f;
			Rect taller = guiTexture.pixelInset; taller.height = scaledHeight; guiTexture.pixelInset = taller;
		}
		if(Screen.width == 1136){
			float scaledWidth = width* 1.14f;
			Rect wider = guiTexture.pixelInset; wider.width = scaledWidth; guiTexture.pixelInset = wider;
			float scaledHeight = height* 1.14f;
			Rect taller = guiTexture.pixelInset; taller.height = scaledHeight; guiTexture.pixelInset = taller;
		}
	}
	
	public virtual void  Main (){}
}
