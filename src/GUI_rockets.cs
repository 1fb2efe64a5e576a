using UnityEngine;

/// <summary>
/// The rockets button: set by a press, cleared by the rockets when they fire.
/// </summary>
public class GUI_rockets : MonoBehaviour
{
	public static bool  shooting;
}
