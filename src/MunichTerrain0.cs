/*
 * On Awake, picks one shared material by GameData.isGoodDevice: munichTerrain0, or
 * munichTerrain0SmallDevice.
 */
using UnityEngine;

public class MunichTerrain0 :MonoBehaviour
{
		void Awake(){
		if(GameData.isGoodDevice){
		gameObject.renderer.sharedMaterial=Resources.Load("Materails/munichTerrain0") as Material;
		}else{
		gameObject.renderer.sharedMaterial=Resources.Load("Materails/munichTerrain0SmallDevice") as Material;
		}
	}
}
