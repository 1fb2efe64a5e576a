/*
 * Only exposes a public Color field for the Inspector; no behaviour.
 */
using UnityEngine;

public class _GreenColorTex : MonoBehaviour
{
	public Color color;
	
	public virtual void  Main (){}
}
