using UnityEngine;

/// <summary>
/// The scene's textures: set at night.
/// </summary>
public class Texture_change : MonoBehaviour
{
	public static bool  noc;
}
