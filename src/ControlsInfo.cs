using UnityEngine;

/// <summary>
/// The controls info: set in free flight.
/// </summary>
public class ControlsInfo : MonoBehaviour
{
	public static bool  freeflight;
}
