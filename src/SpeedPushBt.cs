/*
 * Drives a vertical throttle slider drawn as a GUITexture whose position is in 0 to 1 viewport
 * units. Update reads touches on Android and the mouse elsewhere to decide whether the knob is
 * held. While it is held, the knob follows the pointer height, clamped between originPos.y and
 * maxHeight. The knob offset divided by maxLength is published as the static speedRatio. setVision
 * swaps between two layouts while keeping the current ratio, and the hasSetActive/hasSetNormal
 * pair makes each color change happen once per press or release.
 */
using UnityEngine;

public class SpeedPushBt : MonoBehaviour {
	public float push_speed = 0;
	private Vector2 touchPos;
	public float leftScale=1;
	public float rightScale=1;
	public float bottomScale=1;
	public float topScale=1;
	private bool isEnter = false;

	public Vector3 originPos = new Vector3(0,0,0);
	private bool isGetTouch0 = false;
	private bool isGetTouch1 = false;
	private Color32 normalColor = new Color32(128,128,128,128);
	private Color32 activedColor = new Color32(64,64,64,128);

	private float maxHeight;
	private float currentPos;
	private float pushRodLength = 0;
	private float maxLength;
	/// <summary>
	/// Shared throttle value, 0 at the bottom and 1 at the top; with origin 0.1, max 0.5 and knob
	/// at 0.3 it is 0.2 / 0.4 = 0.5.
	/// </summary>
	public static float speedRatio = 0;

	bool hasSetActive = false;
	bool hasSetNormal = false;

	private Rect normalPixelInset;

	public Rect firstVisionPixel ;
	public Rect forthVisionPixle;

	public float firstVisionMaxHeight;
	public float forthVisionMaxHeight ;
	
	public Vector3 firstVisionOriginPos ;
	public Vector3 forthVisionOriginPos;


	// Use this for initialization
	void Start () {
		// Zeroed before setVision, which places the knob from speedRatio, so the knob starts at
		// the bottom.
		speedRatio = 0;
		setVision (1);
		transform.position = firstVisionOriginPos;
	}
	
	// Update is called once per frame
	void Update () {
		pushRodLength = transform.position.y - originPos.y;
		// The ratio is refreshed only every third frame, so it can trail the knob by up to two
		// frames.
		if (Time.frameCount % 3 == 0) {
			speedRatio = pushRodLength / maxLength;
		}

		if(Application.platform == RuntimePlatform.Android){
			if (Input.touchCount > 0) {
				if (Input.touchCount == 1) {
					TouchEvent (Input.GetTouch (0));
				} else if (Input.touchCount == 2) {
					
					float touch0x = Input.GetTouch (0).position.x / Screen.width;
					float touch0y = Input.GetTouch (0).position.y / Screen.height;
					
					float touch1x = Input.GetTouch (1).position.x / Screen.width;
					float touch1y = Input.GetTouch (1).position.y / Screen.height;
					
					// With two fingers, the first one found over the knob is latched, and that
					// finger keeps driving until a touch ends.
					if (isTexturePos (Input.GetTouch (0).position)) {
						isGetTouch0 = true;
					}else if (isTexturePos (Input.GetTouch (1).position)){
						isGetTouch1 = true;
					}
					
					if (isGetTouch0) {
						TouchEvent (Input.GetTouch (0));
					}else if (isGetTouch1){
						TouchEvent (Input.GetTouch (1));
					}
				}
			}else {
				// No fingers down releases the slider and clears both latches.
				if (isEnter || isGetTouch0 || isGetTouch1) {
					isEnter = false;
					isGetTouch0 = false;
					isGetTouch1 = false;
				}
			}
		}else{
			HitEvent();
		}

		if (isEnter) {
		
			if(!hasSetActive){

				hasSetActive = true;
				hasSetNormal = false;
				SetActived();
			}

			// Converts pixel height to viewport units to match transform.position.
			float destHeight = touchPos.y / Screen.height;
			if(destHeight<originPos.y){
				destHeight = originPos.y;
			}else if(destHeight > maxHeight){
				destHeight = maxHeight;
			}

			if(destHeight <currentPos){
				currentPos-=push_speed*GameManager.deltaTime;
			}else {
				currentPos +=push_speed*GameManager.deltaTime;
			}

			if(currentPos> destHeight || currentPos < destHeight){
				currentPos = destHeight;
			}
			// x and z stay pinned to the origin, so the knob only moves vertically.
			transform.position = new Vector3(originPos.x , currentPos , originPos.z);
		} else {
		
			if(!hasSetNormal){
			
				hasSetNormal = true;
				hasSetActive = false;
				SetNormal();
			}
			currentPos = transform.position.y;
			// Positions within 0.01 of either end snap exactly onto it.
			if(Mathf.Abs(currentPos - maxHeight)<0.01f){
			
				currentPos = maxHeight;
			}else if(Mathf.Abs(currentPos - originPos.y)<0.01f){
			
				currentPos = originPos.y;
			}
			transform.position = new Vector3(originPos.x ,currentPos ,originPos.z);
		}
	}

	void HitEvent(){

		touchPos = Input.mousePosition;

		bool isPush = isTexturePos (touchPos);
		if (isPush && Input.GetMouseButtonDown(0)) {

			isEnter = true;
		}else if(Input.GetMouseButtonUp(0)){
		
			isEnter = false;
		}
	}

	void TouchEvent(Touch touch){
	
		touchPos = touch.position;
		float screenX = touchPos.x / Screen.width;
		float screenY = touchPos.y / Screen.height;
		

		if (touch.phase == TouchPhase.Began) {
		
			if(isTexturePos(touchPos)){
			
				isEnter = true;
			}else{
			
				isEnter = false;
			}
		}

		if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
		
			isEnter = false;
			isGetTouch0 = false;
			isGetTouch1 = false;
		}
	}
	/// <summary>
	/// Any value other than 4 selects the first layout. The inset size is scaled by
	/// UIadjustScreen.screenScale. The knob is re-placed at speedRatio * maxLength + origin, so
	/// with ratio 0.5, origin 0.2 and max 0.6 it lands at 0.4.
	/// </summary>
	public void setVision(int vision){
	
		if (vision != 4) {

			originPos = firstVisionOriginPos;
			maxHeight = firstVisionMaxHeight;
			maxLength = maxHeight - originPos.y;
			normalPixelInset = new Rect (firstVisionPixel.x, firstVisionPixel.y,
			                            firstVisionPixel.width * UIadjustScreen.screenScale.x, firstVisionPixel.height * UIadjustScreen.screenScale.y);
			transform.position = new Vector3 (firstVisionOriginPos.x, speedRatio * maxLength + originPos.y, firstVisionOriginPos.z);
		} else {
			maxHeight = forthVisionMaxHeight;
			originPos = forthVisionOriginPos;
			maxLength = maxHeight - originPos.y;
			normalPixelInset = new Rect (forthVisionPixle.x, forthVisionPixle.y,
			                            forthVisionPixle.width * UIadjustScreen.screenScale.x, forthVisionPixle.height * UIadjustScreen.screenScale.y);
			transform.position = new Vector3 (forthVisionOriginPos.x, speedRatio * maxLength + originPos.y, forthVisionOriginPos.z);
		}
	}
	void SetActived(){
		guiTexture.color = activedColor;
	}

	void SetNormal(){
		guiTexture.color = normalColor;
	}
	
	/// <summary>
	/// Moves the knob to the first layout origin and zeroes the ratio, but leaves originPos and
	/// maxHeight as they are.
	/// </summary>
	public void Reset(){
		transform.position = firstVisionOriginPos;
		speedRatio = 0;
	}
	
	bool isTexturePos(Vector3 pos){
		return isTexturePos (new Vector2 (pos.x, pos.y));
	}
	
	/// <summary>
	/// Builds the knob rectangle in pixels from its viewport position plus the inset size and
	/// offset, then scales each edge by its own factor. For example, on an 800-pixel-wide screen
	/// with x at 0.1, a 64-pixel width and all scales at 1, x must fall between 80 and 144. The
	/// method returns false whenever the knob lies outside 0 to 1.
	/// </summary>
	bool isTexturePos(Vector2 pos){
	
		if (transform.position.x < 0 || transform.position.x > 1 ||
		    transform.position.y < 0 || transform.position.y > 1) {
		
			return false;
		}
		Vector3 sliderPos = transform.position;
		Vector2 bottomLeft = new Vector2 (sliderPos.x * Screen.width,
		                                  sliderPos.y * Screen.height);
		Vector2 topRight = new Vector2 (sliderPos.x * Screen.width + normalPixelInset.width,
		                                sliderPos.y * Screen.height + normalPixelInset.height);

		return pos.x >= bottomLeft.x * leftScale + normalPixelInset.x && 
			pos.x <= topRight.x * rightScale + normalPixelInset.x && 
				pos.y >= bottomLeft.y * bottomScale + normalPixelInset.y && 
					pos.y <= topRight.y * topScale + normalPixelInset.y;
	}
}
