/*
 * On Awake, a device where GameData.isGoodDevice is set gets six materials, munichterrain1_1 to
 * _6, as shared materials; otherwise it gets one small-device material.
 */
using UnityEngine;

public class MunichTerrain :MonoBehaviour
{
		void Awake(){
		if(GameData.isGoodDevice){
		Material[] Mats=new Material[6];
		for(int i=0;i<Mats.Length;i++){
		Mats[i]=Resources.Load("Materails/munichterrain1_"+(i+1)) as Material;
		}
		gameObject.renderer.sharedMaterials=Mats;
		}else{
		gameObject.renderer.sharedMaterial=Resources.Load("Materails/munichterrainSmallDevices") as Material;
		}
	}
	
	
	
}
