using UnityEngine;

/// <summary>
/// The refuel area: whether the helicopter is in it, and whether refuelling may start.
/// </summary>
public class Refuel_Script : MonoBehaviour
{
	public static bool  inRefuelCollider;
	public static bool  refuelReady;
}
