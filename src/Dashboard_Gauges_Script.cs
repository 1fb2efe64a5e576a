using UnityEngine;

/// <summary>
/// The dashboard gauges: height over the ground, speed and fuel left in percent.
/// </summary>
public class Dashboard_Gauges_Script : MonoBehaviour
{
	public static RaycastHit  groundHit;
	public static int  rychlostInt;
	public static float  percentages;
	
	public virtual void  Update (){
		percentages = Fuel.timerGui * 100 / Fuel.gameLength;
	}
}
