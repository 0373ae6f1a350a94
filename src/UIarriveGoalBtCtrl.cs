/*
 * Slides an arrive-goal panel between hidePos and showPos and shows the button with a texture
 * chosen from PlayingMethod.method. loader loads only the texture that matches the current method,
 * and showArriveGoalBt reads that same field, so loader has to run before the button is shown. A
 * click reports arrival to PassengerPlaneBodyCollider, then either slides the panel away (vision
 * 4) or hides it at once.
 */
using UnityEngine;

public class UIarriveGoalBtCtrl : MonoBehaviour {
	
	
	//上移下移标志
	
	private bool startDrop = false;
	
	private bool startBack = false;
	
	//隐藏的位置
	
	public Vector3 hidePos;
	
	//显示的位置
	
	public Vector3 showPos;
	//开始按钮在第二视角下的位置
	public Vector3 btShowPosInSecondVision;
	//开始按钮在第四视角下的位置
	public Vector3 btShowPosInForthVision;
	
	//开始按钮
	
	public Button arriveGoal;

	//开始图片
	
	private Texture drop;
	//救人完成图片
	private Texture savePerson;
	
	
	//下半身
	
	public GameObject bottom;
	
	//移动速度
	
	public float moveSpeed;
    
  
  	// Use this for initialization
  	
  	void Start () {
  	
  		transform.position = hidePos;
  	
  	}
  	
  	//加载相应的参数
  	
	public void loader()
	{
		//如果任务类型是将乘客带到某个位置则改变按钮的图片
		if(PlayingMethod.method == PlayingMethod.Method.PassengerSavePerson)
		{
			savePerson = Resources.Load("pictures/button_help") as Texture;
			
			arriveGoal.guiTexture.texture = savePerson;	
		}else
		{
			drop = Resources.Load("pictures/button_drop")as Texture;
		
			arriveGoal.guiTexture.texture = drop;
		
		

		}
		
	}
	
  
  	
  	// Update is called once per frame
  	
  	void Update () {
  		//开始回收到屏幕
  		if(startBack)
  		{
  			// Moving back is checked before dropping, so it wins if both flags are set. Once it
  			// reaches hidePos it snaps there, hides both parts and stops.
  			transform.position += Vector3.up * Time.deltaTime * moveSpeed;
  			
  			if(transform.position.y >= hidePos.y)
  			{
  				transform.position = hidePos;
  				
  				hideBottom();
  				
  				hideArriveGoalBt();
  				
  				endBackUp();
  			}
  		}
  		
  		//开始降落
  		
  		else if(startDrop)
  		{
  			transform.position -= Vector3.up *  Time.deltaTime * moveSpeed;
  			
  			if(transform.position.y <= showPos.y)
  			{
  					// Snapping to showPos keeps a large frame step from carrying the panel past
  					// its resting point.
  					transform.position = showPos;
  							
  					endDropDown();
  			}
  		}
  		
  		
  		
  		if(arriveGoal.isClick)
  		{
  			arriveGoal.isClick = false;
  			//调用passengerPlaneBodyCollider的到达目的地或者降落完成的方法
  			PassengerPlaneBodyCollider.instance.arriveGoal(PassengerPlaneBodyCollider.instance.currentCollider);
  		    // In vision 4 the panel slides up and is hidden in Update when it arrives; in other
  		    // visions both parts are hidden at once.
  		    if(GameManager.instance.mainCamera.switchVision == 4)
  		    {	startBackUp();
  		    	
  		    }else
  		    {
  		    	hideArriveGoalBt();
  		    	hideBottom();
  		    	}
  		    // Clears the flag in uiplayPassenger for this button, which it sets when arrival
  		    // becomes possible.
  		    GameManager.instance.uiCtrl.uiplayPassenger.canArriveGoalBtShow=false;

  		}
  		
  	}
  	//开始降落函数
  	public void startDropDown()
  	{
  		startDrop = true;
  	
  	}
  	//结束降落函数
  	public void endDropDown()
  	{
  		startDrop = false;
  	
  	}
  	//开始收回函数
  	public void startBackUp()
  	{
  		startBack = true;
  	}
  	//结束收回函数
  	
  	public void endBackUp()
  	{
  		startBack = false;
  	}
  	
  	//隐藏
  	
  	public void hideBottom()
  	{
  		bottom.gameObject.SetActiveRecursively(false);
  	}
  	
  	//显示
  	
  	public void showBottom()
  	{
  		bottom.gameObject.SetActiveRecursively(true);
  	}
  	
  	//隐藏
  	
  	public void hideArriveGoalBt()
  	{
  		arriveGoal.gameObject.SetActiveRecursively(false);
  	
  	}
  	
  	//显示
  	
  	public void showArriveGoalBt()
  	{
  		arriveGoal.gameObject.SetActiveRecursively(true);
  		
  		if(PlayingMethod.method == PlayingMethod.Method.PassengerSavePerson)
		{
			arriveGoal.guiTexture.texture = savePerson;	
		}else
		{		
			arriveGoal.guiTexture.texture = drop;
		}
  	
  	}
  	//开始结束按钮的位置
  	public void setBtPos(int switchVision)
  	{
  		if (switchVision == 4)
  		{
  			// Vision 4 sets a position relative to the parent; every other vision sets a world
  			// position.
  			arriveGoal.transform.localPosition = btShowPosInForthVision;
  		}
  		else
  		{
  			arriveGoal.transform.position = btShowPosInSecondVision;
  		}
  	}
  	public void reset()
  	{
		hideBottom();
		
		hideArriveGoalBt();
  	}
  	
}
