using UnityEngine;

/// <summary>
/// The rotor control: set in simulation mode.
/// </summary>
public class GUI_rotor : MonoBehaviour
{
	public static bool  simLevel;
}
