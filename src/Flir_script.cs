using UnityEngine;

/// <summary>
/// The views: FLIR camera or cockpit.
/// </summary>
public class Flir_script : MonoBehaviour
{
	public static bool  inFlir;
	public static bool  inCockpit;
}
