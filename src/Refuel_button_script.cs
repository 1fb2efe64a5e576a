using UnityEngine;

/// <summary>
/// The refuel button: held down.
/// </summary>
public class Refuel_button_script : MonoBehaviour
{
	public static bool  refuelBtnPressed;
}
