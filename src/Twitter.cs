using UnityEngine;

public class Twitter : MonoBehaviour
{
	public virtual void  Start (){
		
		float A = 0;
		float E = 0;
		A = guiTexture.pixelInset.width;
		E = guiTexture.pixelInset.height;
	 
		// Any width above 2000 doubles the size. Width 1920 uses 1.69 instead, so a 100 px inset
		// becomes 169 px.
		if (Screen.width > 2000) {
		float i = A * 2;
		Rect t = guiTexture.pixelInset; t.width = i;  guiTexture.pixelInset = t;
		float w = E * 2; 
		Rect x = guiTexture.pixelInset; x.height = w; guiTexture.pixelInset = x;
		}
	 
		if (Screen.width == 1920) {
		float y = A * 1.69f;
		Rect z = guiTexture.pixelInset; z.width = y; guiTexture.pixelInset = z;
		float aka = E * 1.69f;
		Rect by = guiTexture.pixelInset; by.height = aka;  guiTexture.pixelInset = by;
		}
	}
	 
	public virtual void  Update (){
	
		// Opens the link only when the press lands on this texture.
		if(Input.GetMouseButtonDown(0)){
			if(guiTexture.HitTest(Input.mousePosition)){
				Application.OpenURL("https://twitter.com/ExampleStudio");
			}
		}
	}
	public virtual void  Main (){}
}
