using UnityEngine;

/// <summary>
/// A vehicle target: set when a hell-fire or rockets destroyed it.
/// </summary>
public class Destruct : MonoBehaviour
{
	public static bool  hellfire_done;
	public static bool  rocket_done;
}
