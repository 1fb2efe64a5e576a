using UnityEngine;

/// <summary>
/// A building target: set when a hell-fire or rockets destroyed it.
/// </summary>
public class Destruct_building : MonoBehaviour
{
	public static bool  hellfire_done;
	public static bool  rocket_done;
}
