/*
 * Runs per-frame effects through one static instance. In battle it shows or hides the speed lines
 * from the battle plane's state; on passenger flights it spawns a cloud particle after each set
 * distance flown. play moves a chosen particle system to a point and starts it, and stop halts it,
 * with some types stopping only in a given mode. stopAll passes values 0 to TypeCount - 1 to stop.
 * Every play and stop case returns quietly when its system field is null. The battle branch is
 * tested first, so clouds are spawned only while BattlePlane.instance or SpeedLine.instance is
 * null.
 */
using UnityEngine;

public class FXManager : MonoBehaviour {
	
	/// <summary>
	/// Must equal NULL_END so that stopAll visits exactly the values 0 to 5.
	/// </summary>
	public const int TypeCount = 6;
	public enum ParticleType
	{
		/// <summary>
		/// NULL_START and NULL_END sit just outside the real types, which run from 0 to 5 in
		/// declaration order.
		/// </summary>
		NULL_START = -1,
		Explode = 0,
		Smoke ,
		Cloud ,
		BattleSmokeWhenFighting ,	// 战斗时发动机烟雾 
		ExplodeOnRocket ,
		WaterSpray , // 水花
		NULL_END = 6
	}
	
	//用静态变量，免得一场战斗中重新实例化一个FXManage，之前的参数又得设置一次
	public static FXManager instance;		
	
	public ParticleSystem particleExplode;
	public ParticleSystem particleSmoke;
	public ParticleSystem particleCloud;
	public ParticleSystem particleBattleSmokeWhenFighting;
	public ParticleSystem particleWater;
	public ParticleSystem particleExplodeOnRocket;

	public Animation waterBottom;
	public Animation waterShu;

	/// <summary>
	/// Weights for cloud layers 0 and 1 in the Update roll. Layer 2 gets the remainder up to 1, so
	/// if the two weights sum past 1, layer 2 is never picked.
	/// </summary>
	public float[] probability = new float[2];
	public float cloudDistanceInterval;
	/// <summary>
	/// Distance flown since the last cloud, found by summing speed times step each frame.
	/// </summary>
	private float cloudDistanceCount;
	public float cloudHeightToPlane;
	public float cloudDistanceToPlane;
	public float startShowCloudHeight;
	private Vector3 cloudDirect;
	public Vector3 left;
	public Vector3 right;
	/// <summary>
	/// Base height of each cloud layer. It needs at least three entries, because the roll can pick
	/// index 2.
	/// </summary>
	public float[] cloudHeight;
	public float cloudThickness;
	
	private Vector3 pos;
	private float layerRoll;
	private int index;
	private float posy;
	private float wantedAngle;
	private Quaternion wantedRotation;
	
	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	void Update()
	{
		//战斗，开启加速粒子
		if (BattlePlane.instance != null && SpeedLine.instance != null)
		{
			// Lines show while isAdd_speed and isFlySuccess are both set and switchVision is not
			// 3; otherwise they hide. Show and Hide are called only when isShow would change.
			if (BattlePlane.instance.isAdd_speed && BattlePlane.instance.isFlySuccess &&
			    GameManager.instance.battleCamera.switchVision != 3)
			{
				if(!SpeedLine.instance.isShow)
				{
					SpeedLine.instance.Show();
				}
			}
			else
			{
				if(SpeedLine.instance.isShow)
				{
					SpeedLine.instance.Hide();
				}
			}
			
			// Runs after the toggle above, so at game over the lines end up hidden even if they
			// were shown earlier in this frame.
			if(GameManager.gameOver)
			{
				if(SpeedLine.instance.isShow)
				{
					SpeedLine.instance.Hide();
				}
				
			}
		}
		else if(PassengerPlane.instance != null)    //乘客运输
		{
			//添加云雾粒子
			cloudDistanceCount += GameManager.deltaTime * PassengerPlane.instance.fly_speed;
			// Resets to 0 rather than subtracting the interval, so any overshoot past
			// cloudDistanceInterval is dropped.
			if(cloudDistanceCount >= cloudDistanceInterval)
			{
				cloudDistanceCount = 0;

				pos = PassengerPlane.instance.transform.position;    //飞机的位置
				
				layerRoll = Random.Range(0f,1f);
				index = 0;
				// Worked example with probability {0.3, 0.5}: a roll of 0.2 gives layer 0, 0.6
				// gives layer 1 because it is below 0.8, and 0.9 gives layer 2.
				if(layerRoll <= probability[0])
				{
					index = 0;
				}
				else if(layerRoll < probability[1] + probability[0])
				{
					index = 1;
				}
				else
				{
					index = 2;
				}
				
				posy = cloudHeight[index];
				posy += Random.Range(-cloudThickness, cloudThickness);

				
				wantedAngle = PassengerPlane.instance.transform.eulerAngles.y;
				wantedRotation = Quaternion.Euler(0,wantedAngle,0);
				
				// A direction blended between left and right is turned by the plane's yaw alone,
				// ignoring pitch and roll, then scaled by cloudDistanceToPlane. The blend is not
				// normalised, so its length also scales the offset.
				pos += wantedRotation * GetCloudDirect(left, right) * cloudDistanceToPlane;
				
				// Replaces the plane's altitude with the layer height, so clouds sit at layer
				// heights whatever the plane's own height.
				pos = new Vector3(pos.x,posy,pos.z);
				
				play(ParticleType.Cloud, pos);
			}
		}
		
		
	}
	
	public void play(ParticleType type, Vector3 pos)
	{
		switch (type)
		{
			case ParticleType.Explode:
				if (particleExplode == null)
				{
					return;
				}
				particleExplode.transform.position = pos;
				particleExplode.Play();
			break;
			case ParticleType.Smoke:
				if (particleSmoke == null)
				{
					return;
				}
				particleSmoke.transform.position = pos;
				particleSmoke.Play();
			break;
			case ParticleType.Cloud: 
				//一飞机会死掉时，particleCloud.Play()方法会执行两次，两次含有粒子播放的动作，游戏会崩溃，在停掉飞机的粒子效果时，可以不用判断particleCloud是否为null，但是播放时候需要先判空。
				if (particleCloud == null)
				{
					return;
				}
                // Beyond the null check, a cloud is placed only while a passenger plane exists.
                if (PassengerPlane.instance != null)
                {
                    particleCloud.transform.position = pos;
                    particleCloud.Play();
                }
	            break;
			case ParticleType.BattleSmokeWhenFighting: 
				if (particleBattleSmokeWhenFighting == null)
				{
					return;
				}
				particleBattleSmokeWhenFighting.transform.position = pos;
				particleBattleSmokeWhenFighting.Play();
				break;
			case ParticleType.ExplodeOnRocket:
				if (particleExplodeOnRocket == null)
				{
					return;
				}
				particleExplodeOnRocket.transform.position = pos;
				particleExplodeOnRocket.Play();
				break;
		}
	}
	
	/// <summary>
	/// Explode and Smoke stop unconditionally. Cloud stops only on a passenger task, and the two
	/// battle types only in BattleFighting, so outside those modes they keep playing.
	/// </summary>
	public void stop(ParticleType type)
	{
		switch (type)
		{
			case ParticleType.Explode:
				if (particleExplode == null)
				{
					return;
				}
				particleExplode.Stop();
			break;
			case ParticleType.Smoke:
				if (particleSmoke == null)
				{
					return;
				}
				particleSmoke.Stop();
			break;
			case ParticleType.Cloud: 
				if (particleCloud == null)
				{
					return;
				}
				if (TaskData.isPassengerTask)
				{
					particleCloud.Stop();
				}
				break;
			case ParticleType.BattleSmokeWhenFighting:
				if (particleBattleSmokeWhenFighting == null) 
				{
					return;
				}
				if (PlayingMethod.method == PlayingMethod.Method.BattleFighting)
				{
					particleBattleSmokeWhenFighting.Stop();
				}
				break;
			case ParticleType.ExplodeOnRocket :
				if (particleExplodeOnRocket == null)
				{
					return;
				}
				if (PlayingMethod.method == PlayingMethod.Method.BattleFighting)
				{
					particleExplodeOnRocket.Stop();
				}
				break;
		}
	}
	
	public void stopAll()
	{
		for(int i = 0;i < TypeCount;i++)
		{
			stop((ParticleType)i);
		}
	}
	
	/// <summary>
	/// Returns a random point on the segment from left to right, using Random.Range(0f, 1f) as the
	/// blend. The result is also stored in cloudDirect, and the parameters hide the fields of the
	/// same names.
	/// </summary>
	private Vector3 GetCloudDirect(Vector3 left, Vector3 right)
	{
		return cloudDirect = Vector3.Lerp(left,right,Random.Range(0f,1f));
	}
}
