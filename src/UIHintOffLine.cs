/*
 * Shows an offline notice that slides up from y = -0.3 at upSpeed until it reaches 0. It then
 * waits stayTime seconds and destroys itself. The show method resets the position and timer, so
 * each call starts the slide again.
 */
using UnityEngine;

public class UIHintOffLine : MonoBehaviour {

    public static UIHintOffLine instance;
    public GUIText hintInfo;
    public float upSpeed;
    public float stayTime;
    private bool startCountTime;
    private float hasPassedTime;

	// Use this for initialization
	void Awake () {
        instance = this;
	}

    void OnDestroy()
    {
        instance = null;
    }

    // Update is called once per frame
	void Update () {
        float y = transform.position.y;
        y += upSpeed * Time.deltaTime;
        // Reaching 0 clamps the position and starts the stay timer.
        if (y > 0)
        {
            y = 0;
            startCountTime = true;
        }

        // x and z are always forced to 0.
        transform.position = new Vector3(0, y, 0);
        if (startCountTime)
        {
            hasPassedTime += Time.deltaTime;
            if (hasPassedTime > stayTime)
            {
                hide();
            }
        }
	}

    public void show() {
        this.gameObject.SetActiveRecursively(true);
        transform.position = new Vector3(0, -0.3f, 0);
        hasPassedTime = 0;
        startCountTime = false;

        hintInfo.text = "You're currently offline. Please check \nyour connection to cliam your bonus.";
    }

    public void hide() {
        this.gameObject.SetActiveRecursively(false);
        Destroy(this.gameObject);
    }
}
