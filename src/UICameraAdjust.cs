/*
 * Sets the camera's aspect to the 800:480 design ratio scaled by its viewport rect, so a full rect
 * gives about 1.67.
 */
using UnityEngine;

public class UICameraAdjust : MonoBehaviour {

    float standard_width = 800f;

    float standard_height = 480f;
	// Use this for initialization
	void Start () {
        float width = camera.rect.width;

        float height = camera.rect.height;

        camera.aspect = (width * standard_width) / (height * standard_height);
       
    }

}
