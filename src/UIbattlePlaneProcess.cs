using UnityEngine;

/// <summary>
/// Moves this bar along x in proportion to how far the plane has flown in the x-z plane from its
/// start.
/// </summary>
public class UIbattlePlaneProcess : MonoBehaviour {
	
	//飞机的初始位置
	public float originPosx;
	
	//UIProcess飞机的初始位置
	public float startFlyPosx;
	
	//进度条位置的最大值
	public float maxPosx;
	
	//飞机起飞时离机头的位置
	private float startFlyDis;
	
	//飞机的机头
	public Transform planeHead;
	
	//飞机的layer为8
	public LayerMask layer;
	
	//射线碰到的对象
	private RaycastHit hit;
	
	
	//斜率
	private float k;
	//偏移量
	private float b;
	
	//飞机的长宽平面上的位置
	private Vector2 planePos;
	//飞机初始位置平面上的位置
	private Vector2 planeOriginPos;
	
	private float tempDis;
	
	private float tempPosx;
	
	void Start () {
			originPosx = transform.position.x;
	}
	
	public void Loader()
	{
		//飞机的机头
		if(BattlePlane.instance != null)
		{
		// planeHead is found only when a BattlePlane exists, so the ray below never runs without
		// one.
		planeHead = BattlePlane.instance.transform.FindChild("planeHead");
		
		//射向前方的空中，获取飞机起飞时机头的位置离机头的距离
		if(Physics.Raycast(planeHead.transform.position,transform.forward, out hit, 1000f, layer))
		{
			// If the ray hits nothing, startFlyDis keeps its old value, which is 0 on the first
			// load; k is then left as it was, so the bar stays at its start.
			startFlyDis = Vector3.Distance(planeHead.position, hit.point);
			
		}
		//计算斜率和偏移量
		if(startFlyDis > 0)
		{
			k = (startFlyPosx - originPosx)/ startFlyDis;
		}
		
		b = originPosx;
		
		}
		
	}
	// Update is called once per frame
	void Update () {
		
		//进度条随着飞机的飞行距离而变化
		
		Process();
	}
	
	//进度条随着飞机的飞行距离而变化
	private void Process()
	{
		if(BattlePlane.instance != null)
		{
		//实时飞机的位置
		planePos = new Vector2(BattlePlane.instance.transform.position.x,BattlePlane.instance.transform.position.z);
		
		//初始飞机的位置
		
		planeOriginPos = new Vector2(BattlePlane.instance.originPos.x,BattlePlane.instance.originPos.z);
		
		tempDis = Vector2.Distance(planePos, planeOriginPos);
		//当前进度条的位置
		
		tempPosx = k * tempDis + b;
		//如果大于最大值则赋值为最大值
		if(tempPosx > maxPosx)
		{
			// The bar is clamped only at the top end and has no lower bound.
			tempPosx = maxPosx;
		}
		
		transform.position = new Vector3(tempPosx, transform.position.y, transform.position.z);
		}
		
	}
	
	
	//重置
	public void Reset()
	{
		transform.position = new Vector3(originPosx, transform.position.y,transform.position.z);
	}
}
