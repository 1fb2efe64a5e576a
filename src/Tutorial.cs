using UnityEngine;

/// <summary>
/// The tutorial: set while it is on.
/// </summary>
public class Tutorial : MonoBehaviour
{
	public static bool  tutorialOn;
}
