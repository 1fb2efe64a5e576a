using UnityEngine;
using System.Collections;

public class Weapons_note : MonoBehaviour
{
	public Texture2D weapons_note;
	public bool  weapons_note_show;
	public static bool  weapons_note_gone;
	
	public virtual void  Awake (){
		guiTexture.enabled = false;
		weapons_note_show = false;
		weapons_note_gone = false;
	}

	public virtual void  Update (){
		
		// Runs every frame once the FOV note is gone. Delay acts only while weapons_note_show is
		// false, and the turn-off starts once it is true.
		if(Fov_note.fov_note_gone == true){
			StartCoroutine(Delay());
			
		if(weapons_note_show == true){
			StartCoroutine(WeaponsNoteTurnOff());
		}
		}

		// Tapping the texture shows it again.
		if(Input.GetMouseButtonDown(0) ){
			
			if(guiTexture.HitTest (Input.mousePosition) ) {
			
		guiTexture.enabled = true; 

} 
}
	}
	
 
	/// <summary>
	/// Shows the note 2 seconds after starting.
	/// </summary>
	public virtual IEnumerator  Delay (){
		if(!weapons_note_show){
		yield return new WaitForSeconds(2);
		guiTexture.enabled = true; 
		guiTexture.texture = weapons_note;
		yield return null;
		weapons_note_show = true;	
		}
	}
	
	/// <summary>
	/// Hides the note after 8 seconds and then marks it gone. Once it has gone, a tap may show it
	/// again, and the later turn-offs leave it.
	/// </summary>
	public virtual IEnumerator  WeaponsNoteTurnOff (){
		yield return new WaitForSeconds(8);
		if(!weapons_note_gone){
		guiTexture.enabled = false;
		}
		yield return null;
		weapons_note_gone = true;
	}
	
	public virtual void  Main (){}
}
