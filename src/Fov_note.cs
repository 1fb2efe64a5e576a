using UnityEngine;

/// <summary>
/// The field-of-view tutorial note: set once it has gone.
/// </summary>
public class Fov_note : MonoBehaviour
{
	public static bool  fov_note_gone;
}
