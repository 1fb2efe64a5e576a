using UnityEngine;

/// <summary>
/// The helicopter: whether it crashed, and how fast its rotor turns (0 to 1).
/// </summary>
public class helicopter_script : MonoBehaviour
{
	public static bool  crashedHelicopter;
	public static float  rotor_Velocity;
}
