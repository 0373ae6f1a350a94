/*
 * Keeps a pool of ten rockets used in turn through currentRocket, and decides when a goal is
 * locked. Aim time builds while any goal sits inside the reticle's screen rectangle, and a lock
 * needs a goal in range once maxAimTime has passed. Update recolours the reticle when the lock
 * state flips. launchRocket spawns the current rocket at the plane and points it at the locked
 * goal or along the plane's heading. flyToGoal is shared by every rocket's movement.
 */
using UnityEngine;

public class RocketManager : MonoBehaviour
{
	public static RocketManager instance;
	
	//导弹数量
	public  int rocketNum=10;
	/// <summary>
	/// loader fills rockets[0..rocketNum-1] and currentRocket wraps at 10, so rocketNum has to stay
	/// within this 10-slot array.
	/// </summary>
	public	GameObject[] rockets=new GameObject[10];
	//准心
	public int currentRocket=0;
	public float aimTime=0.0f;
	public Color normalColor=new Color(1.0f,1.0f,1.0f,1.0f);
	public Color lockColor=new Color(1.0f,0.0f,0.0f,1.0f);//红色
	public bool isNormalColor=true;
	//目标
	public int currentGoal=0;
	public GUITexture reticle;
	public bool hasLockGoal=false;
	public float shootDistance=2500;//射击距离
	public float maxAimTime=1.0f;//瞄准时间
	public float baziHeight=50.0f;//高射炮竖直高度
	
	public bool flyToGoal=false;
	private int aimFrame=-1;

	void Awake()
	{
		instance = this;	
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	public void loader()
	{
		if(PlayingMethod.method==PlayingMethod.Method.BattleFighting)
		{
			for(int i=0;i<rocketNum;i++)
			{
				rockets[i]=Instantiate(Resources.Load("Model/Weapon/Rocket")) as GameObject;
				// Spare rockets wait inactive at y=-100, and reset parks them there again.
				rockets[i].transform.position=new Vector3(0,-100,0);
				rockets[i].gameObject.SetActiveRecursively(false);
			}
		}	
	}
	
	void Update ()
	{
		bool isLock=isLockGoal();
		if(isLock&&isNormalColor)
		{
			isNormalColor=false;
			reticle.guiTexture.color=lockColor;
		}
		else if(!isLock&&!isNormalColor)
		{
			isNormalColor=true;
			reticle.guiTexture.color=normalColor;
		}
	}
	
	public void rocketDestroy()
	{
		if(MonoInstance<AudioController>.instance!=null)
		{
			MonoInstance<AudioController>.instance.play(AudioType.PlaneDestroy);//播放飞机爆炸声
		}
		if(FXManager.instance != null)
		{
			FXManager.instance.play(FXManager.ParticleType.ExplodeOnRocket, rockets[currentRocket].transform.position);
		}
		rockets[currentRocket].gameObject.SetActiveRecursively(false);
		currentRocket++;
		if(currentRocket>=10)
		{
			currentRocket=0;
		}
	}
	
	public void rocketSpawn()
	{
		rockets[currentRocket].gameObject.SetActiveRecursively(true);
		rockets[currentRocket].transform.position=BattlePlane.instance.transform.position;
		if(FXManager.instance != null)
		{
			FXManager.instance.play(FXManager.ParticleType.BattleSmokeWhenFighting, BattlePlane.instance.transform.position);
		}
	}
	
	//目标
	public bool isLockGoal()
	{
		// The counter restarts at 0 whenever a goal is inside, so it can only reach goalNum when
		// no goal is inside; in that case aim time is cleared.
		int goalsOutsideReticle=0;
		for(int i=0;i<GoalController.goalNum;i++)
		{
			if(isInUIVisible(GoalController.goals[i].transform,reticle))
			{
				goalsOutsideReticle=0;
				// The aim time grows once a frame, whatever the number of goals under the reticle
				// or of lock checks.
				if(aimFrame!=Time.frameCount)
				{
					aimFrame=Time.frameCount;
					aimTime+=Time.deltaTime;
				}
				if(Vector3.Distance(GoalController.goals[i].transform.position,BattlePlane.instance.transform.position)<=shootDistance)
				{
					// A goal in range that has not yet been aimed at long enough clears any
					// earlier lock.
					hasLockGoal=false;
					if(aimTime>=maxAimTime)
					{
						currentGoal=i;
						hasLockGoal=true;
						return true;
					}
				}
			}
			else
			{
				goalsOutsideReticle++;
			}
		}
		if(goalsOutsideReticle>=GoalController.goalNum)
		{
			aimTime=0.0f;
			if(!GoalController.goals[currentGoal].renderer.isVisible)
			{
				hasLockGoal=false;
				return false;
			}
		}
		// A lock holds while its goal's renderer stays visible, even after the goal leaves the
		// reticle.
		if(hasLockGoal&&GoalController.goals[currentGoal].renderer.isVisible)
		{
			return true;
		}
		return false;
	}
	
	public void launchRocket()
	{
		if(MonoInstance<AudioController>.instance!=null)
		{
			MonoInstance<AudioController>.instance.play(AudioType.Shoot);//播放射击声
		}
		rocketSpawn();
		if(isLockGoal())
		{
			flyToGoal=true;
			// Locked rockets aim baziHeight above the goal's position.
			rockets[currentRocket].transform.LookAt(GoalController.goals[currentGoal].transform.position+Vector3.up*baziHeight);
		}else
		{
			flyToGoal=false;
			rockets[currentRocket].transform.eulerAngles=BattlePlane.instance.transform.eulerAngles;
		}
	}
	
	//目标
    public bool isInUIVisible(Transform obj,GUITexture ui)
    {
        // screenPoint.z>0 means the point is in front of the camera. The rectangle starts at the
        // reticle's normalised position scaled to pixels and spans its inset width and height.
        Vector3 screenPoint=Camera.main.WorldToScreenPoint(obj.transform.position);
        if (obj.gameObject.active && screenPoint.z>0 && screenPoint.x>=ui.transform.position.x*Screen.width
            && screenPoint.x<=ui.transform.position.x*Screen.width+ui.pixelInset.width
            && screenPoint.y>=ui.transform.position.y*Screen.height
            && screenPoint.y<=ui.transform.position.y*Screen.height+ui.pixelInset.height)
            return true;
        else
            return false;
    }
	
	public void reset()
	{
		if(PlayingMethod.method==PlayingMethod.Method.BattleFighting)
		{
			currentRocket=0;
			for(int i=0;i<rocketNum;i++)
			{
				rockets[i].transform.position=new Vector3(0,-100,0);
				rockets[i].gameObject.SetActiveRecursively(false);
			}
			if(FXManager.instance != null)
			{
				FXManager.instance.stop(FXManager.ParticleType.ExplodeOnRocket);
				FXManager.instance.stop(FXManager.ParticleType.BattleSmokeWhenFighting);
			}
		}
	}
}
