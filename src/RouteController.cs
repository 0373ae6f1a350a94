/*
 * Keeps a fixed pool of routeNum point markers parented to the earth. init creates them from a
 * resource and hides them, hideAll hides every marker and resets hasShowCursor, and setRoute shows
 * one marker at an object's world pose. init needs EarthAndPlaneControl.instance to be set.
 */
using UnityEngine;

public class RouteController : MonoBehaviour {
	public static RouteController instance;
	public const int routeNum = 200;
	public GameObject[] route = new GameObject[routeNum];
	public int hasShowCursor;
	void Awake()
	{
		instance = this;
	}
	void OnDestroy()
	{
		instance = null;
	}

	public void init()
	{
		for(int i = 0; i<routeNum;i++)
		{
			route[i] = Instantiate(Resources.Load("gameResource/UI_point")) as GameObject;
			route[i].transform.parent = EarthAndPlaneControl.instance.earth.transform;
		}

		hideAll();
	}

	public void hideAll()
	{
		hasShowCursor = 0;
		for(int i = 0; i<routeNum;i++)
		{
			route[i].gameObject.SetActiveRecursively(false);
		}
	}

	public void setRoute(int cursor,Transform obj)
	{
		if(cursor<routeNum)
		{
			route[cursor].gameObject.SetActiveRecursively(true);
			route[cursor].transform.position = obj.transform.position;
			route[cursor].transform.eulerAngles = obj.transform.eulerAngles;
		}
	}
}
