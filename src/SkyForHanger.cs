/*
 * On Awake, picks the shared material by GameData.isGoodDevice: Skybox, or SkyboxSmallDevices on
 * other devices.
 */
using UnityEngine;

public class SkyForHanger :MonoBehaviour
{
	void Awake(){
		if(GameData.isGoodDevice){
		gameObject.renderer.sharedMaterial=Resources.Load("Materails/Skybox") as Material;
		}else{
		gameObject.renderer.sharedMaterial=Resources.Load("Materails/SkyboxSmallDevices") as Material;
		}
	}
}
