using UnityEngine;

/// <summary>
/// The gun button: set by a press, cleared by the gun when it fires.
/// </summary>
public class GUI_gun : MonoBehaviour
{
	public static bool  shooting;
}
