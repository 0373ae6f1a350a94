/*
 * Paints the shared material opaque white, changing every renderer that uses it.
 */
using UnityEngine;

public class HomePlaneColor : MonoBehaviour {

	Color planeColorOnMorning = new Color(1,1,1,1);

	
	void Start () 
	{
		gameObject.renderer.sharedMaterial.color = planeColorOnMorning;
	}
}
