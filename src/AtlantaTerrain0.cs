/*
 * On Awake, sets one shared material from Resources: atlantaTerrain0 when
 * GameData.readIsGoodDevice is true, otherwise its small-device variant.
 */
using UnityEngine;

public class AtlantaTerrain0 :MonoBehaviour
{

	void Awake(){
		if(GameData.readIsGoodDevice()){
		gameObject.renderer.sharedMaterial=Resources.Load("Materails/atlantaTerrain0") as Material;
				}else{
				gameObject.renderer.sharedMaterial=Resources.Load("Materails/atlantaTerrain0SmallDevice") as Material;
				}
	}

	
	
}
