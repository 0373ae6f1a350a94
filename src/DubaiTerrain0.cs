/*
 * On Awake, picks one shared material by GameData.isGoodDevice: dubai_terrain_0, or its
 * small-device variant.
 */
using UnityEngine;

public class DubaiTerrain0 :MonoBehaviour
{

	void Awake(){
				if(GameData.isGoodDevice){
				gameObject.renderer.sharedMaterial=Resources.Load("Materails/dubai_terrain_0") as Material;
				}else{
				gameObject.renderer.sharedMaterial=Resources.Load("Materails/dubai_terrain_0SmallDevices") as Material;
				}
	}

	
	
}
