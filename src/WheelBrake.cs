/*
 * Shows a brake toggle only outside Flir with the ground under 0.2 away; a click on it flips the
 * static wheelBrakeIsOn flag and plays a sound.
 */
using UnityEngine;

public class WheelBrake : MonoBehaviour
{
	public Texture2D texOff;
	public Texture2D texOn;
	public static bool  wheelBrakeIsOn;
	
	public virtual void  Awake (){
		wheelBrakeIsOn = true;
	}
	
	public virtual void  Update (){
		// A ground distance beyond 5 clears the flag on each such frame, so the toggle reads off
		// when it next reappears.
		if(Dashboard_Gauges_Script.groundHit.distance > 5){
			wheelBrakeIsOn = false;
		}
		
		if(!Flir_script.inFlir && Dashboard_Gauges_Script.groundHit.distance < 0.2f){
			guiTexture.enabled = true;
		// The texture mirrors the current state: texOff when cleared, texOn when set.
		if(wheelBrakeIsOn == false){
			guiTexture.texture = texOff;   
			if(Input.GetMouseButtonDown(0) ){
			
			if(guiTexture.HitTest (Input.mousePosition) ) {
				audio.Play();
				wheelBrakeIsOn = true;

}
	}
		}
		else{
						guiTexture.texture = texOn;
				
			if(Input.GetMouseButtonDown(0) ){
		
			if(guiTexture.HitTest (Input.mousePosition) ) {
				audio.Play();
				wheelBrakeIsOn = false;

}
}
		}
		}	
		else{
			guiTexture.enabled = false;
		}
		}	
		
	public virtual void  Main (){}

}
