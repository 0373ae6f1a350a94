/*
 * On Awake, picks one shared material by GameData.isGoodDevice: londonTerrain0, or its
 * small-device variant.
 */
using UnityEngine;

public class LondonTerrain0 :MonoBehaviour
{
	void Awake(){
	if(GameData.isGoodDevice){
	gameObject.renderer.sharedMaterial=Resources.Load("Materails/londonTerrain0") as Material;
	}else{
	gameObject.renderer.sharedMaterial=Resources.Load("Materails/londonTerrain0SmallDevices") as Material;
	}
	}
}
