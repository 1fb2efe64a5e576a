/*
 * Shows one tutorial note in a chain: once the views note is gone it appears after 1.5 seconds,
 * hides after 5 more, then sets the static accel_note_gone flag.
 */
using UnityEngine;
using System.Collections;

public class accelerometer_note : MonoBehaviour
{
	public Texture2D accel_note;
	public bool  accel_note_show;
	
	public static bool  accel_note_gone;
	
	public virtual void  Awake (){
		guiTexture.enabled = false;
		accel_note_gone= false;
		accel_note_show= false;
	}

	public virtual void  Update (){
		
	// With the tutorial off the note is hidden every frame.
	if(Tutorial.tutorialOn == true){
		if(views_note.views_note_gone == true){
			StartCoroutine(Delay());
			
		// Once shown, a turn-off coroutine starts each frame while the flag stays true.
		if(accel_note_show == true){
			StartCoroutine(TurnAccelNoteOff());
		}
		}
	}
	else{
		guiTexture.enabled = false;
	}
	}
	
 
	public virtual IEnumerator  Delay (){
		if(!accel_note_show){
		yield return new WaitForSeconds(1.5f);
		guiTexture.enabled = true; 
		guiTexture.texture = accel_note;
		yield return null;
		accel_note_show = true;	
		}
		}
		
	public virtual IEnumerator  TurnAccelNoteOff (){
	
			yield return new WaitForSeconds(5);
			guiTexture.enabled = false;
		yield return null;
		accel_note_gone = true;
		
	}
	
	public virtual void  Main (){}
}
