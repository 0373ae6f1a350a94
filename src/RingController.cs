/*
 * Reads a level's path text into nodes and ring placements, spawns the rings, builds a strip mesh
 * below a Catmull-Rom curve through the nodes, and samples camera poses along that curve. Loader
 * runs these steps in order, and each step reads arrays that an earlier one filled. Each frame
 * GoByCount checks whether the plane has passed the target ring; ChangeTarget then advances
 * hasGoByCount, moves the target texture and tag on, and hides the ring just passed. Progress,
 * nodes and camera samples are static, so Reset and other classes share them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

public class RingController : MonoBehaviour
{
	//Rings
	public static int ringCount;
	public static int nodeCount;
	public Transform ringController;
	public TextAsset textPath;
	private int ringId;
	public List<GameObject> rings=new List<GameObject>();
	private Vector3[] ringPos=new Vector3[0];
	private Vector3[] ringRot=new Vector3[0];
	public static Vector3[] nodePos=new Vector3[0];
	private float radis=20.0f;
	public float ringRealRadis=15.0f;
	public Transform planeHead;
	public static float hit_rate;
	/// <summary>
	/// Hit-rate line for CountHitRate: at 4 units it gives -0.36+1.36 = 1, which matches the
	/// full-hit case, and it falls to the 0.01 floor near 15 units.
	/// </summary>
	private float hit_rate_k=-0.09f;
	private float hit_rate_b=1.36f;
	public static float[] rate;
	public static int hasGoByCount=0;
	
	//Vector3
	public float disBetweenRoutes;
	public Vector3[] routePos;
	public Vector3[] vertex;//routes
	public static Vector3[] cameraPos;
	public static Quaternion[] cameraRotation;
	public float cameraHeight;
	public float width;
	public MeshFilter pathMeshFilter;
	private List<int> meshIndexList=new List<int>();
	private Vector3 targetToPlane;
	private Vector3 targetToPrevious;
	public static bool ispassring=false;
	//texture
	public Texture target_texture;
	public Texture normal_texture;

	void Start ()
	{	
		hasGoByCount=0;
	}
	
	public void Loader()//initial all things,when level activing
	{
		ispassring=false;
		ringId=BattleSceneLoader.ringId;
		textPath=Instantiate(Resources.Load("gameData/Path"+ringId)) as TextAsset;
		
		planeHead=BattlePlane.instance.gameObject.transform.FindChild("planeHead");
		GetNodesAndRingInfo();
		PlaceRing();
		PlacePath();
		GenerateCameraInfo();
		//set hit_rate
		rings[0].renderer.material.mainTexture=target_texture;
		rings[0].gameObject.tag="TargetRing";
		rate=new float[ringCount];
		for(int i=0;i<ringCount;i++)
		{
			rate[i]=0.01f;
		}
	}
	
	void Update ()
	{
		GoByCount();
	}
	
	//FlyCamera
	void GenerateCameraInfo()//FlyCamera
	{
		// A hundred samples per node, with t running from 0 to exactly 1; for example, 5 nodes
		// give 500 samples at t = i/499. Each rotation faces along the curve's tangent at that
		// sample.
		int stepCount=nodeCount*100;
		cameraRotation=new Quaternion[stepCount];
		cameraPos=new Vector3[stepCount];
		for(int i=0;i<stepCount;i++)
		{
			cameraPos[i]=Interp(nodePos,i*1.0f/(stepCount-1))+(Vector3.up*cameraHeight);
			cameraRotation[i]=Quaternion.LookRotation(Velocity(nodePos,i*1.0f/(stepCount-1)));
		}
	}
	//Ring
	void GetNodesAndRingInfo()//get nodePos,ringPos,ringRot
	{
		string text=textPath.text;
		int i;
		string newInfo;
		
		newInfo=text.Split(new char[]{'\n'})[0];
		nodeCount=int.Parse(newInfo);
		nodePos=new Vector3[nodeCount];
		for(i=0;i<nodeCount;i++)
		{
			newInfo=text.Split(new char[]{'\n'})[i+1];
			newInfo=newInfo.Split(new char[]{'('})[1];
			newInfo=newInfo.Split(new char[]{')'})[0];
			// The path file writes its numbers with a dot, read the same in every locale.
			nodePos[i]=new Vector3(float.Parse(newInfo.Split(new char[]{','})[0], CultureInfo.InvariantCulture),float.Parse(newInfo.Split(new char[]{','})[1], CultureInfo.InvariantCulture),float.Parse(newInfo.Split(new char[]{','})[2], CultureInfo.InvariantCulture));
		}
		newInfo=text.Split(new char[]{'\n'})[nodeCount+1];
		ringCount=int.Parse(newInfo);
		ringPos=new Vector3[ringCount];
		ringRot=new Vector3[ringCount];
		for(i=0;i<ringCount;i++)
		{
			// Ring lines start two lines past the nodes, after the node-count and ring-count
			// lines; the rotations follow all the positions.
			newInfo=text.Split(new char[]{'\n'})[i+nodeCount+2];
			newInfo=newInfo.Split(new char[]{'('})[1];
			newInfo=newInfo.Split(new char[]{')'})[0];
			ringPos[i]=new Vector3(float.Parse(newInfo.Split(new char[]{','})[0], CultureInfo.InvariantCulture),float.Parse(newInfo.Split(new char[]{','})[1], CultureInfo.InvariantCulture),float.Parse(newInfo.Split(new char[]{','})[2], CultureInfo.InvariantCulture));
		}
		for(i=0;i<ringCount;i++)
		{
			newInfo=text.Split(new char[]{'\n'})[i+nodeCount+ringCount+2];
			newInfo=newInfo.Split(new char[]{'('})[1];
			newInfo=newInfo.Split(new char[]{')'})[0];
			ringRot[i]=new Vector3(float.Parse(newInfo.Split(new char[]{','})[0], CultureInfo.InvariantCulture),float.Parse(newInfo.Split(new char[]{','})[1], CultureInfo.InvariantCulture),float.Parse(newInfo.Split(new char[]{','})[2], CultureInfo.InvariantCulture));
		}
	}
	//Ring
	void PlaceRing()//place all rings
	{
		int i;
		// Rings are appended, so their indexes match ringPos only if the list starts empty. The
		// last ring uses the final-ring prefab, and ChangeTarget and Reset reach its texture
		// through its ring_final child.
		for(i=0;i<ringCount-1;i++)
		{
			rings.Add(Instantiate(Resources.Load("gameResource/ring")) as GameObject);
		}
		for(i=0;i<ringCount-1;i++)
		{
			rings[i].transform.position=ringPos[i];
			rings[i].transform.eulerAngles=ringRot[i];
		}
		rings.Add(Instantiate(Resources.Load("gameResource/finalring")) as GameObject);
		rings[ringCount-1].transform.position=ringPos[ringCount-1];
		rings[ringCount-1].transform.eulerAngles=ringRot[ringCount-1];
		for(i=0;i<ringCount;i++)
		{
			rings[i].transform.parent=ringController;
		}
	}
	//Ring
	void PlacePath()
	{
		//Ring
		float pathLength=0;
		// The straight distances from nodePos[1] to nodePos[nodeCount-2], where the curve starts
		// and ends, estimate the curve's length.
		for(int i=1;i<nodeCount-2;i++)
		{
			pathLength+=Vector3.Distance(nodePos[i],nodePos[i+1]);
		}
		// For example, 95 units with disBetweenRoutes 10 gives 10 samples at t = i/9, and each is
		// moved radis (20) units below the curve.
		int partNum=Mathf.CeilToInt(pathLength/disBetweenRoutes);
		routePos=new Vector3[partNum];
		for(int i=0;i<partNum;i++)
		{
			routePos[i]=Interp(nodePos,i*1.0f/(partNum-1));
			routePos[i]=new Vector3(routePos[i].x,routePos[i].y-radis,routePos[i].z);
		}//get routePos
		// Every sample except the last gets two vertices, one width to each side of its step to
		// the next sample, so 10 samples give 18 vertices. The UV v coordinate is 1 on one side
		// and 0 on the other.
		vertex=new Vector3[partNum*2-2];
		Vector2[] uv=new Vector2[vertex.Length];
		for(int i=0;i<partNum-1;i++)
		{
			Vector3 p=(routePos[i+1]-routePos[i]);
			Vector3 p1=new Vector3(-p.z,p.y,p.x).normalized;
			Vector3 p2=new Vector3(p.z,p.y,-p.x).normalized;
			vertex[2*i]=p1*width+routePos[i];
			vertex[2*i+1]=p2*width+routePos[i];
			uv[2*i]=Vector2.Lerp(new Vector2(0,1),new Vector2(1,1),(i*1.0f)/(partNum-1));
			uv[2*i+1]=Vector2.Lerp(new Vector2(0,0),new Vector2(1,0),(i*1.0f)/(partNum-1));
		}
		// Each two neighbouring vertex pairs form a quad of two triangles: 18 vertices give 8
		// quads and 48 indices.
		for(int i=0;i<vertex.Length-2;i+=2)
		{
			meshIndexList.Add(i+2);
			meshIndexList.Add(i+1);
			meshIndexList.Add(i);
			meshIndexList.Add(i+2);
			meshIndexList.Add(i+3);
			meshIndexList.Add(i+1);
		}
		pathMeshFilter.mesh.vertices=vertex;
		pathMeshFilter.mesh.triangles=meshIndexList.ToArray();
		pathMeshFilter.mesh.uv=uv;
		// The texture repeats once per sample step along the strip.
		pathMeshFilter.renderer.material.mainTextureScale=new Vector2(partNum-1,1);
	}
	//Ring goByRing
	void GoByCount()
	{
		// Ring 0 has no previous ring, so passing it only means going beyond its z.
		if(hasGoByCount==0)
		{
			if(BattlePlane.instance.transform.position.z>rings[hasGoByCount].transform.position.z)
			{
				ChangeTarget();
				ispassring=true;
			}
		
		}
		else if(hasGoByCount<ringCount)
		{
			targetToPlane=BattlePlane.instance.transform.position-rings[hasGoByCount].transform.position;
			targetToPrevious=rings[hasGoByCount-1].transform.position-rings[hasGoByCount].transform.position;
			// A negative dot product puts the plane past the ring, as seen from the previous ring.
			// For example, previous at z=0, ring at z=100 and plane at z=101 give 1·-100 = -100.
			// After the last ring, neither branch runs.
			if(Vector3.Dot(targetToPlane,targetToPrevious)<0)
			{	
				ChangeTarget();
				ispassring=true;
			}
		}
	
	}
	//FlyCamera
	Vector3 Interp(Vector3[] pts,float t)
	{
		// Catmull-Rom curve in which the first and last points only shape it, so t=0 yields
		// pts[1], t=1 yields pts[Length-2], and at least 4 points are needed. For example, 5
		// points at t=0.75 give section 1 with u=0.5; Min keeps t=1 in the last section at u=1.
		int numSections=pts.Length-3;
		int currPt=Mathf.Min(Mathf.FloorToInt(t*numSections),numSections-1);
		float u=t*numSections-currPt;
		Vector3 a=pts[currPt];
		Vector3 b=pts[currPt+1];
		Vector3 c=pts[currPt+2];
		Vector3 d=pts[currPt+3];
		return 0.5f*(
			(-a+3f*b-3f*c+d)*(u*u*u)
			+(2f*a-5f*b+4f*c-d)*(u*u)
			+(-a+c)*u
			+2f*b
		);
	}
	//FlyCamera
	public Vector3 Velocity(Vector3[] pts,float t)
	{
		int numSections=pts.Length-3;
		int currPt=Mathf.Min(Mathf.FloorToInt(t*numSections),numSections-1);
		float u=t*numSections-currPt;
		Vector3 a=pts[currPt];
		Vector3 b=pts[currPt+1];
		Vector3 c=pts[currPt+2];
		Vector3 d=pts[currPt+3];
		return 1.5f*(-a+3f*b-3f*c+d)*(u*u)+(2f*a-5f*b+4f*c-d)*u+.5f*c-.5f*a;
	}
	//Ring 计算准确度
	public void CountHitRate()
	{
		if(hasGoByCount<ringCount)
		{
			Vector2 target=new Vector2(rings[hasGoByCount].transform.position.x,rings[hasGoByCount].transform.position.z);
			Vector2 plane=new Vector2(planeHead.position.x,planeHead.position.z);
			// This is the plain horizontal (x,z) distance, not a squared one.
			float horizontalDis=Vector2.Distance(target,plane);
			if(horizontalDis<=4)
			{
				rate[hasGoByCount]=1;
			}
			else
			{
				// For example, 10 units gives -0.9+1.36 = 0.46.
				rate[hasGoByCount]=hit_rate_k*horizontalDis+hit_rate_b;
			}
			if(rate[hasGoByCount]<=0.01f)
			{
				rate[hasGoByCount]=0.01f;
			}
		}
	}
	//Ring 
	public void ChangeTarget()
	{
		//change target
		hasGoByCount++;
		GameData.todayPassRingNum++;
		GameData.setTodayPassRingNum(GameData.todayPassRingNum);
		// The next ring becomes the target; for the last ring, the texture goes on its ring_final
		// child. At ringCount, only the passed ring's tag is cleared.
		if(hasGoByCount<ringCount-1)
		{
			rings[hasGoByCount].renderer.material.mainTexture=target_texture;
			rings[hasGoByCount].gameObject.tag="TargetRing";
			rings[hasGoByCount-1].gameObject.tag="Ring";
		}
		else if(hasGoByCount==ringCount-1)
		{
			rings[hasGoByCount].transform.FindChild("ring_final").gameObject.renderer.material.mainTexture=target_texture;
			rings[hasGoByCount].gameObject.tag="TargetRing";
			rings[hasGoByCount-1].gameObject.tag="Ring";
		}
		else if(hasGoByCount==ringCount)
		{
			rings[hasGoByCount-1].gameObject.tag="Ring";
		}
		
		if(rings[hasGoByCount-1].gameObject.active)
		{
			rings[hasGoByCount-1].gameObject.SetActiveRecursively(false);
		}
	}
	public void Reset()
	{
		// Only the pass-ring mode resets. The final ring is handled apart from the others because
		// its texture sits on ring_final.
		if(PlayingMethod.method==PlayingMethod.Method.BattlePassRing)
		{
			for(int i=0;i<ringCount-1;i++)
			{
				rings[i].gameObject.SetActiveRecursively(true);
				rings[i].renderer.material.mainTexture=normal_texture;
				rings[i].gameObject.tag="Ring";
			}
			rings[ringCount-1].gameObject.SetActiveRecursively(true);
			rings[ringCount-1].transform.FindChild("ring_final").gameObject.renderer.material.mainTexture=normal_texture;
			rings[ringCount-1].gameObject.tag="Ring";
			hasGoByCount=0;
			hit_rate=0.01f;
			ispassring=false;
			rings[0].renderer.material.mainTexture=target_texture;
			rings[0].gameObject.tag="TargetRing";
			for(int i=0;i<ringCount;i++)
			{
				rate[i]=0.01f;
			}
		}
	}
}
