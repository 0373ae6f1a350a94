/*
 * On Awake, picks one shared material by GameData.isGoodDevice: beijingterrain0, or
 * beijingterrain0SmallDevices on other devices.
 */
using UnityEngine;

public class BeijingTerrain0 :MonoBehaviour
{

	void Awake(){
		if(GameData.isGoodDevice){
		gameObject.renderer.sharedMaterial=Resources.Load("Materails/beijingterrain0") as Material;
				}else{
				gameObject.renderer.sharedMaterial=Resources.Load("Materails/beijingterrain0SmallDevices") as Material;
				}
	}
		
		
}
