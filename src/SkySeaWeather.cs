/*
 * Picks one of three looks for the scene (evening, morning or cloudy) and writes the matching sky
 * texture, sea colors, fog color and plane body color into their shared materials. Awake loads a
 * full or small sea prefab depending on the device check and parents it here. Start then hands its
 * Sea component to GameManager and rolls the weather, so it relies on Awake having created the
 * sea. Because sharedMaterial is edited, every renderer using those materials changes too.
 */
using UnityEngine;

public class SkySeaWeather : MonoBehaviour {
	public bool isCloudy;
	Texture cloudySky;
	Texture morningSky;
	Texture eveningSky;

	public GUITexture cloudyEffect;
	public static SkySeaWeather instance;

	public Color morningFogColor;
	public Color eveningFogColor;
	public Color cloudyFogColor;

	public Color morningSeaBaseColor;
	public Color morningSeaReflectColor;
	
	public Color eveningSeaBaseColor;
	public Color eveningSeaReflectColor;
	
	public Color cloudySeaBaseColor;
	public Color cloudySeaReflectColor;

	public GameObject fog;

	public Color planeColorOnMorning;
	public Color planeColorOnCloudy;
	public Color planeColorOnEvening;

	public GameObject sea;

	void Awake() {
		// Static handle to the live component; OnDestroy clears it so it never points at a
		// destroyed object.
		instance = this;

		if (GameData.readIsGoodDevice()) {
			sea = Instantiate (Resources.Load("gameResource/normalSeaOnPlay")) as GameObject;
		} else {
			sea = Instantiate (Resources.Load("gameResource/smallSeaOnPlay")) as GameObject;
		}
		sea.transform.parent = transform;
		// Offset is local, so the sea sits 403.5 units below this object wherever the object is
		// placed.
		sea.transform.localPosition = new Vector3 (0, -403.5f, 0);
	}

	void OnDestroy() {
		instance = null;
	}

	void Start() {
		// The Sea set here is what the color calls below go through, so this assignment must come
		// before them.
		GameManager.instance.sea = sea.transform.GetComponent<Sea> ();
		// Integer Range excludes the max, so rolls are 1 to 99: 1 to 15 gives evening, 16 to 85
		// gives morning, 86 to 99 gives cloudy.
		int weatherRoll = UnityEngine.Random.Range(1,100);
		// Devices failing the check always get morning (60).
		if (!GameData.isGoodDevice) {
			weatherRoll = 60;
		}
		Transform planeBody;
		// The body comes from whichever plane singleton exists, checking the battle plane first.
		if (BattlePlane.instance != null) {
			planeBody = BattlePlane.instance.transform.FindChild ("body");
		}else{
			planeBody = PassengerPlane.instance.transform.FindChild ("body");
		}

		if (FXManager.instance != null && FXManager.instance.transform.FindChild ("CloudyEffect") != null) {
			cloudyEffect = FXManager.instance.transform.FindChild ("CloudyEffect").guiTexture;
		}

		// Passenger task 6 on a capable device forces 90, which is cloudy.
		if (TaskData.isPassengerTask && TaskData.passengerTask [TaskData.currentPassengerTask].taskID == 6 && GameData.isGoodDevice) {
			weatherRoll = 90;
		}

		// Until the fly-up hint is passed, morning is forced; this runs after the task override,
		// so it wins over it.
		if (!GameData.hasPassTurtorial [(int)TurtorialType.HintFlyUp]) {
			weatherRoll = 60;
		}

		if (weatherRoll <= 85) {
			if (cloudyEffect != null) {
				cloudyEffect.gameObject.active = false;
			}
			isCloudy = false;

			// Lightning stays on only in cloudy weather.
			if (LightningControl.instance != null) {
				LightningControl.instance.gameObject.SetActiveRecursively (false);
			}
			if (weatherRoll <= 15) {
				eveningSky = Resources.Load ("pictures/sky_evening") as Texture;
				GameManager.instance.sky.gameObject.renderer.sharedMaterial.mainTexture = eveningSky;
				
				GameManager.instance.sea.gameObject.renderer.sharedMaterial.SetColor ("_BaseColor", eveningSeaBaseColor);
				GameManager.instance.sea.gameObject.renderer.sharedMaterial.SetColor ("_ReflectionColor", eveningSeaReflectColor);

				if (fog != null) {
					fog.renderer.sharedMaterial.color = eveningFogColor;
				}
				if (planeBody != null) {
					planeBody.gameObject.renderer.sharedMaterial.color = planeColorOnEvening;
				}
			}else {
				morningSky = Resources.Load ("pictures/Sky_morning") as Texture;
				GameManager.instance.sky.gameObject.renderer.sharedMaterial.mainTexture = morningSky;

				GameManager.instance.sea.gameObject.renderer.sharedMaterial.SetColor ("_BaseColor", morningSeaBaseColor);
				GameManager.instance.sea.gameObject.renderer.sharedMaterial.SetColor ("_ReflectionColor", morningSeaReflectColor);
								
				if (fog != null) {
					fog.renderer.sharedMaterial.color = morningFogColor;
				}
				if (planeBody != null) {
					planeBody.gameObject.renderer.sharedMaterial.color = planeColorOnMorning;
				}
			}
		} else {
			cloudySky = Resources.Load("pictures/sky_cloudy") as Texture;

			isCloudy = true;

			GameManager.instance.sea.gameObject.renderer.sharedMaterial.SetColor("_BaseColor", cloudySeaBaseColor);
			GameManager.instance.sea.gameObject.renderer.sharedMaterial.SetColor("_ReflectionColor", cloudySeaReflectColor);

			if (cloudyEffect != null) {
				cloudyEffect.gameObject.active = true;
				// Grey overlay at 0.2 alpha dims the screen for the cloudy look.
				cloudyEffect.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.2f);
			}
			GameManager.instance.sky.gameObject.renderer.sharedMaterial.mainTexture = cloudySky;

			if (fog != null) {
				fog.renderer.sharedMaterial.color = cloudyFogColor;
			}
			if (planeBody != null) {
				planeBody.gameObject.renderer.sharedMaterial.color = planeColorOnCloudy;
			}
		}

	}
}
