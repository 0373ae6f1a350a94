/*
 * Moves a rocket each frame. When the manager's flyToGoal is set, it flies straight along its
 * facing. Otherwise it flies level along its heading while sinking at rocketDownSpeed, and
 * explodes when it reaches sea height. After lifeTime seconds it hides itself and advances the
 * manager's currentRocket with the same wrap at 10.
 */
using UnityEngine;

public class RocketMove : MonoBehaviour
{
	public float rocketSpeed=800.0f;
	private float tempx;
	private float tempz;
	public float rocketDownSpeed=50.0f;
	public float lifeTime=5.0f;
	
	void Update ()
	{
		if(RocketManager.instance.flyToGoal)
		{
			transform.position+=transform.forward*rocketSpeed*Time.deltaTime;
		}
		else
		{
			tempx=this.transform.position.x;
			tempz=this.transform.position.z;
			tempx+=transform.forward.x*rocketSpeed*Time.deltaTime;
			tempz+=transform.forward.z*rocketSpeed*Time.deltaTime;
			float tempy=this.transform.position.y;
			tempy-=rocketDownSpeed*Time.deltaTime;
			this.transform.position=new Vector3(tempx,tempy,tempz);
			if(this.transform.position.y<=BattlePlane.instance.seaHeight)
			{
				RocketManager.instance.rocketDestroy();
			}
		}
		lifeTime-=Time.deltaTime;
		if(lifeTime<=0)
		{
			// lifeTime is restored so that the pooled rocket gets its full 5 seconds on its next
			// launch.
			lifeTime=5.0f;
			this.gameObject.SetActiveRecursively(false);
			RocketManager.instance.currentRocket++;
			if(RocketManager.instance.currentRocket>=10)
			{
				RocketManager.instance.currentRocket=0;
			}
		}
	}
}
