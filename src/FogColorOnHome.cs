/*
 * Sets the shared material's colour at start, changing it for every user.
 */
using UnityEngine;

public class FogColorOnHome : MonoBehaviour {

	void Start () {
		renderer.sharedMaterial.color = new Color(0.318f,0.612f,0.792f,1);
	}
}
