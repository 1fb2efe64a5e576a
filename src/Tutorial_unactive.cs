using UnityEngine;

public class Tutorial_unactive : MonoBehaviour
{
	/// <summary>
	/// Scales the inset by a fixed factor for three exact screen widths only. Any other width keeps
	/// the authored size.
	/// </summary>
	public virtual void  Start (){
		float A = 0;
		float E = 0;
		A = guiTexture.pixelInset.width;
		E = guiTexture.pixelInset.height;
		if(Screen.width == 2048){
			float i = A* 2;
			Rect t = guiTexture.pixelInset; t.width = i; guiTexture.pixelInset = t;
			float w = E* 2;
			Rect x = guiTexture.pixelInset; x.height = w; guiTexture.pixelInset = x;
		}
		else if(Screen.width == 2732){
			// For example, a 100 px wide inset becomes 270 px wide at screen width 2732.
			float y = A* 2.7f;
			Rect z = guiTexture.pixelInset; z.width = y; guiTexture.pixelInset = z;
			float aka = E* 2.7f;
			Rect by = guiTexture.pixelInset; by.height = aka; guiTexture.pixelInset = by;
		}
		if(Screen.width == 1136){
			float ft = A* 1.14f;
			Rect fy = guiTexture.pixelInset; fy.width = ft; guiTexture.pixelInset = fy;
			float fu = E* 1.14f;
			Rect fe = guiTexture.pixelInset; fe.height = fu; guiTexture.pixelInset = fe;
		}
	}
	
	public virtual void  Main (){}
}
