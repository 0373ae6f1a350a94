/*
 * On Awake, a device that passes GameData.readIsGoodDevice gets six materials, atlantaTerrain1_1
 * to _6, as shared materials; any other device gets one small-device material.
 */
using UnityEngine;

public class AtlantaTerrain :MonoBehaviour
{
		void Awake(){
		if(GameData.readIsGoodDevice()){
		Material[] Mats=new Material[6];
		for(int i=0;i<Mats.Length;i++){
		Mats[i]=Resources.Load("Materails/atlantaTerrain1_"+(i+1)) as Material;
		}
		gameObject.renderer.sharedMaterials=Mats;
		}else{
		gameObject.renderer.sharedMaterial=Resources.Load("Materails/atlantaTerrainSmallDevices") as Material;
		}
	}
	
	
	
}
