/*
 * Holds the scene ambient light at a 0.15 grey, setting it on start and again in every frame.
 */
using UnityEngine;

public class ambient_reset : MonoBehaviour
{
	public virtual void  Start (){
		RenderSettings.ambientLight = Color.Lerp (RenderSettings.ambientLight, Color.white, 1 * Time.deltaTime);
		RenderSettings.ambientLight = new Color(0.15f, 0.15f, 0.15f, 1.0f);
	}
	
	public virtual void  Update (){
		RenderSettings.ambientLight = new Color(0.15f, 0.15f, 0.15f, 1.0f);
		
	}
	public virtual void  Main (){}
}
