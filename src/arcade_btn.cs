/*
 * Keeps two textures and a click sound, and Awake clears the static flyArcade flag.
 */
using UnityEngine;

public class arcade_btn : MonoBehaviour
{
	public Texture2D arcade;
	public Texture2D arcade_tapped;
	public static bool  flyArcade;
	public AudioSource  click;
	
	public virtual void  Awake (){
		flyArcade = false;
	}
	
	
	
	public virtual void  Main (){}
}
