using UnityEngine;

/// <summary>
/// The views tutorial note: set once it has gone.
/// </summary>
public class views_note : MonoBehaviour
{
	public static bool  views_note_gone;
}
