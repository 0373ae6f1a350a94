/*
 * Draws two trails, one per wing, as meshes of n rows by m points. Each LateUpdate shifts every
 * row one place older, writes the wing points' current positions into row 0 and refreshes both
 * meshes' vertices, so the oldest row drops off. Every timeInterval, the row just shifted into row
 * 2 is lifted by upDownDistance along the plane's up. The trails hide below trailShowSpeed or
 * after game over.
 */
using UnityEngine;
using System.Collections.Generic;

public class Trail : MonoBehaviour 
{
	public MeshFilter trailMesh;
	public MeshFilter trailMeshLeft;
	public int m;
	public int n;
	
	private Vector3[] vertex;
	private Vector3[] vertexLeft;
	private Transform[] pointOnWing;
	private Transform[] pointOnWingLeft;
	private List<int> meshPointIndex=new List<int>();
	private Vector2[] uvs;
	private Vector2[] uvsLeft;
	public float upDownDistance;
	public float timeInterval;
	private float timeCount=0;
	private bool isUp=false;
	public static Trail instance;
	public float trailShowSpeed;
	
	void Awake()
	{
		instance = this;	
		// The buffers are sized from m and n as they are set when Awake runs.
		pointOnWing=new Transform[m];
		pointOnWingLeft=new Transform[m];
		vertex=new Vector3[m*n];
		vertexLeft=new Vector3[m*n];
		uvs=new Vector2[m*n];
		uvsLeft=new Vector2[m*n];
	}
	void OnDestroy()
	{
		instance = null;
	}
	public void Loader()
	{
		GetPointOnWing();
		GenerateMesh();
	}
	
	void LateUpdate ()
	{
		if(pointOnWing[0]==null)
		{
			return;
		}
		if((BattlePlane.instance.fly_speed<trailShowSpeed&&trailMesh.gameObject.active)||GameManager.gameOver)
		{
			trailMesh.gameObject.SetActiveRecursively(false);
			trailMeshLeft.gameObject.SetActiveRecursively(false);
			return;
		}
		if(BattlePlane.instance.fly_speed>=trailShowSpeed&&!trailMesh.gameObject.active)
		{
			trailMesh.gameObject.SetActiveRecursively(true);
			trailMeshLeft.gameObject.SetActiveRecursively(true);
		}
		
		UpdateVertex();
		CountTime();
	}
	
	void GetPointOnWing()
	{
		for(int i=0;i<m;i++)
		{
			pointOnWing[i]=BattlePlane.instance.transform.FindChild("trailPoint"+(i+1));
			// Left-wing points are looked up from trailPoint6 onward.
			pointOnWingLeft[i]=BattlePlane.instance.transform.FindChild("trailPoint"+(i+6));
		}
	}
	
	void GenerateMesh()
	{
		if(pointOnWing[0]==null)
		{
			return;
		}
		for(int i=0;i<m-1;i++)
		{
			for(int j=0;j<n-1;j++)
			{
				// Vertex row*m+point holds one point of one row. Each quad between points i and
				// i+1 in rows j and j+1 gets two triangles, so m=3 and n=4 give 6 quads and 36
				// indices.
				meshPointIndex.Add(j*m+i);
				meshPointIndex.Add(j*m+i+1);
				meshPointIndex.Add((j+1)*m+i+1);

				meshPointIndex.Add((j+1)*m+i+1);
				meshPointIndex.Add(((j+1)*m)+i);
				meshPointIndex.Add(j*m+i);

			}
		}
		for(int i=0;i<n;i++)
		{
			for(int j=0;j<m;j++)
			{
				vertex[i*m+j]=pointOnWing[j].transform.position;
				vertexLeft[i*m+j]=pointOnWingLeft[j].transform.position;
			}
		}
		for(int i=0;i<m;i++)
		{
			for(int j=0;j<n;j++)
			{
				// u goes from 0 at the newest row to 1 at the oldest. v runs across the wing
				// points and is flipped for the left trail.
				float u=j*1.0f/(n-1);
				float v=i*1.0f/(m-1);
				uvs[j*m+i]=new Vector2(u,v);
				uvsLeft[j*m+i]=new Vector2(u,1-v);
			}
		}
		trailMesh.mesh.vertices=vertex;
		trailMesh.mesh.triangles=meshPointIndex.ToArray();
		trailMesh.mesh.uv=uvs;
		trailMeshLeft.mesh.vertices=vertexLeft;
		trailMeshLeft.mesh.triangles=meshPointIndex.ToArray();
		trailMeshLeft.mesh.uv=uvsLeft;
	}
	
	void UpdateVertex()
	{
		Vector3[] newPos=new Vector3[m];
		Vector3[] newPosLeft=new Vector3[m];
		for(int i=0;i<m;i++)
		{
			newPos[i]=pointOnWing[i].position;
			newPosLeft[i]=pointOnWingLeft[i].position;
		}
		DeQueue();
		EnQueue(newPos,newPosLeft);	
		trailMesh.sharedMesh.vertices=vertex;
		trailMesh.sharedMesh.RecalculateBounds();
		trailMeshLeft.sharedMesh.vertices=vertexLeft;
		trailMeshLeft.sharedMesh.RecalculateBounds();
	}
	
	void DeQueue()
	{
		for(int i=n-1;i>0;i--)
		{
			for(int j=0;j<m;j++)
			{
				vertex[i*m+j]=vertex[(i-1)*m+j];
				vertexLeft[i*m+j]=vertexLeft[(i-1)*m+j];
			}
		}
		// The lift needs n of at least 3, and it moves along with its row as later frames shift
		// it.
		if(isUp)
		{
			isUp=false;
			for(int k=0;k<m;k++)
			{
				vertex[2*m+k]+=BattlePlane.instance.transform.up*upDownDistance;
				vertexLeft[2*m+k]+=BattlePlane.instance.transform.up*upDownDistance;
			}
		}
	}
	
	void EnQueue(Vector3[] newPos,Vector3[] newPosLeft)
	{
		for(int i=0;i<m;i++)
		{
			vertex[i]=newPos[i];
			vertexLeft[i]=newPosLeft[i];
		}
	}
	
	void CountTime()
	{
		timeCount+=Time.deltaTime;
		if(timeCount>=timeInterval)
		{
			isUp=true;
			timeCount=0;
		}
	}
}
