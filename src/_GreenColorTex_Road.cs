/*
 * While Texture_change.noc is set, tints the material green in the cockpit and otherwise restores
 * its starting color; while unset it changes nothing.
 */
using UnityEngine;

public class _GreenColorTex_Road : MonoBehaviour
{
	public Color color;
	
	public virtual void  Start (){
		// Cached so the green tint can be undone.
		color = this.renderer.material.GetColor("Color");
	}
	public virtual void  Update (){
		
		if(Texture_change.noc == true){
		if(Flir_script.inCockpit == true){
			this.renderer.material.SetColor("Color", new Color(0.1f,0.6f,0,1f));
		}
		else{
			this.renderer.material.SetColor("Color",  color);
		}
		}
	}
	
	
	public virtual void  Main (){}
}
