/*
 * Swaps the plane-show scene between the home set and the hangar, loading each prefab from
 * Resources on first use. Showing one activates it, hands its objects to the cameras by child
 * name, then destroys the other and frees unused assets.
 */
using UnityEngine;

public class SceneManagerOnPlaneShow : MonoBehaviour {

	public GameObject hanger;
	public GameObject home;

    public static SceneManagerOnPlaneShow instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void ShowHomePage()
    {
        if (home == null)
        {
            home = Instantiate(Resources.Load("gameResource/Home")) as GameObject;
        }
        if (home != null)
        {
            home.gameObject.SetActiveRecursively(true);
            // The child name must match the prefab for the home camera to find its plane.
            PlaneShowGameManager.instance.mainCamera.GetComponent<HomeCamera>().plane = home.transform.FindChild("A330");
        }
        if (hanger != null)
        {
            // Destroying the other set, then unloading assets and collecting, keeps only one of
            // the two sets in memory.
            Destroy(hanger);
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }

    public void ShowHanger()
    {
        if (hanger == null)
        {
            hanger = Instantiate(Resources.Load("gameResource/Hanger")) as GameObject;
        }
        if (hanger != null)
        {
            hanger.gameObject.SetActiveRecursively(true);
            // Both warehouse children must exist by these names; the show camera toggles them per
            // plane.
            PlaneShowGameManager.instance.planeShowCamera.wareHouseOfBattle = hanger.transform.FindChild("wareHouseBattle").gameObject;
            PlaneShowGameManager.instance.planeShowCamera.wareHouseOfPassenger = hanger.transform.FindChild("wareHousePassenger").gameObject;
        }
        if (home != null)
        {
            Destroy(home);
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }
}
