/*
 * Destroys the route markers and drops the task data before unloading unused assets and forcing a
 * collection, so the released objects can be reclaimed.
 */
using UnityEngine;

public class UnLoadSceneOnPreview : MonoBehaviour {
	
	public static void unloadAssets()
	{

		for(int i=0;i<RouteController.routeNum;++i)
		{
			
			if(RouteController.instance.route[i]!=null)
			{
				GameObject.Destroy(RouteController.instance.route[i]);
			}
		}

        TaskData.taskData = null;
        
		Resources.UnloadUnusedAssets();
		
		System.GC.Collect();
			
	}
}
