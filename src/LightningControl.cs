/*
 * Flashes a lightning billboard in cloudy weather, then fades it out while the cloudy screen mask
 * fades back in. Update rolls for a flash and keeps the bolt in front of the camera. Show sets up
 * the bolt and darkens the mask. Hide runs each frame until the bolt reaches its minimum alpha.
 * SkySeaWeather.instance and GameManager.instance must exist before Start and Update run.
 */
using UnityEngine;

public class LightningControl : MonoBehaviour
{
	
	public float hideSpeed;
	public static LightningControl instance;
	public float distanceToCamera;
	public Texture[] lightningTexture = new Texture[3];
	
	public Transform planeCamera;
	
	private bool isHide;
	public bool isShow;
	public Vector3 dir;
	public float lightTime;
	
	private Quaternion wantedRotation;
	
	public float cloudyMaskMinAlpha;
	public float cloudyMaskMaxAlpha;
	public float lightningMinAlpha;
	public float lightningMaxAlpha;	
	
	
	void Awake()
	{
		instance = this;
	}
	
	
	void OnDestroy()
	{
		instance = null;
	}
	
	//有雷电效果
	void Start()
	{
		// Alpha is written to the shared material, so every renderer using it changes. The bolt
		// starts at its faded level.
		renderer.sharedMaterial.color = new Color(1,1,1,lightningMinAlpha);
		planeCamera = GameManager.instance.cameraMain.transform;
	}
	
	void Update()
	{
		//随机出现闪电
		if(!isShow && SkySeaWeather.instance.isCloudy && (Time.realtimeSinceStartup - lightTime > 10|| lightTime == 0))
		{
			if(Time.timeSinceLevelLoad > 5){
				// Rolled on every eligible frame after the level's first 5 seconds. Values run 0
				// to 99, so under 15 is a 15% chance per frame.
				int a = Random.Range(0,100);
				if(a < 15 )
				{
					isShow = true;
					Show();
					lightTime = Time.realtimeSinceStartup;
				}
			}
		}
		
		//隐藏闪电
		if(isHide)
		{
			Hide();
		}
		
		//闪电移动
		if(isShow)
		{
			// Follows the camera's position each frame but keeps the yaw captured in Show, so the
			// bolt does not turn with the camera.
			transform.position = planeCamera.position;
			transform.position += wantedRotation* dir * distanceToCamera;
			transform.position = new Vector3(transform.position.x,0,transform.position.z);
		}
	}
	
	public void Show()
	{
		float dirx = Random.Range(-0.5f,0.5f);
		dir = new Vector3(dirx,0,1);
		renderer.sharedMaterial.color = new Color(1,1,1,lightningMaxAlpha);
		
		// Random.Range(1, 4) yields 1 to 3, so lightningTexture needs three entries.
		int picture = Random.Range(1,4);
		renderer.sharedMaterial.mainTexture = lightningTexture[picture - 1];
		
		wantedRotation = Quaternion.Euler(0,planeCamera.eulerAngles.y,0);
		
		transform.position = planeCamera.position;                                         
		transform.position += wantedRotation* dir * distanceToCamera;
		transform.position = new Vector3(transform.position.x,0,transform.position.z);
		transform.eulerAngles = new Vector3(0,planeCamera.transform.eulerAngles.y,0);             
		isHide = true;
		
		if (SkySeaWeather.instance.cloudyEffect != null)
			SkySeaWeather.instance.cloudyEffect.guiTexture.color = new Color(0,0,0,cloudyMaskMinAlpha);
		
		if (MonoInstance<AudioController>.instance != null)
		{
			MonoInstance<AudioController>.instance.play(AudioType.Thunder);
		}
	}
	
	public void Hide()
	{	
		float lightningAlpha = renderer.sharedMaterial.color.a;
		float maskAlpha = 0;
		if (SkySeaWeather.instance.cloudyEffect != null)
			maskAlpha = SkySeaWeather.instance.cloudyEffect.guiTexture.color.a;
		
		if(lightningAlpha <= lightningMinAlpha)
		{
			isHide = false;
		}
		else
		{
			lightningAlpha -= GameManager.deltaTime * hideSpeed;	
			
			// Scales the mask rate by the ratio of the two ranges so both finish together.
			// Lightning from 1 to 0.2 and a mask from 0.3 to 0.7 give ranges 0.8 and 0.4, so the
			// mask rises at hideSpeed / 2.
			maskAlpha += GameManager.deltaTime * hideSpeed / ((lightningMaxAlpha - lightningMinAlpha) / 
			                                                  (cloudyMaskMaxAlpha - cloudyMaskMinAlpha));
			
			if(lightningAlpha <= lightningMinAlpha )
			{
				lightningAlpha = lightningMinAlpha;
				isHide = false;
				isShow = false;
			}
		}

		renderer.sharedMaterial.color = new Color(1,1,1,lightningAlpha);
		
		if (SkySeaWeather.instance.cloudyEffect != null)
			SkySeaWeather.instance.cloudyEffect.guiTexture.color = new Color(0,0,0,maskAlpha);
	}
}
