/*
 * Resizes its GUITexture to the screen at start and, on a left click over it, opens a fixed
 * Twitter page through Application.OpenURL.
 */
using UnityEngine;

public class Twitter : MonoBehaviour
{
	public virtual void  Start (){
		
		float width = 0;
		float height = 0;
		width = guiTexture.pixelInset.width;
		height = guiTexture.pixelInset.height;
	 
		// Any width above 2000 doubles the inset, while exactly 1920 scales it by 1.69, so a 100
		// wide inset becomes 169; every other width keeps the authored size.
		if (Screen.width > 2000) {
		float scaledWidth = width * 2;
		Rect wider = guiTexture.pixelInset; wider.width = scaledWidth;  guiTexture.pixelInset = wider;
		float scaledHeight = height * 2; 
		Rect taller = guiTexture.pixelInset; taller.height = scaledHeight; guiTexture.pixelInset = taller;
		}
	 
		if (Screen.width == 1920) {
		float scaledWidth = width * 1.69f;
		Rect wider = guiTexture.pixelInset; wider.width = scaledWidth; guiTexture.pixelInset = wider;
		float scaledHeight = height * 1.69f;
		Rect taller = guiTexture.pixelInset; taller.height = scaledHeight;  guiTexture.pixelInset = taller;
		}
	}
	 
	public virtual void  Update (){
	
		if(Input.GetMouseButtonDown(0)){
			if(guiTexture.HitTest(Input.mousePosition)){
				Application.OpenURL("https://twitter.com/ExampleStudio");
			}
		}
	}
	public virtual void  Main (){}
}
