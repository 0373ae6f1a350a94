/*
 * On Awake, a device that passes GameData.readIsGoodDevice gets two materials, beijing_terrain1
 * and beijing_terrain2, in its shared slots; otherwise it gets one small-device material.
 */
using UnityEngine;

public class BeijingTerrain :MonoBehaviour
{
		void Awake(){
		if(GameData.readIsGoodDevice()){
		Material[] Mats=new Material[2];
		for(int i=0;i<Mats.Length;i++){
		Mats[i]=Resources.Load("Materails/beijing_terrain"+(i+1)) as Material;
		}
		gameObject.renderer.sharedMaterials=Mats;
		}else{
		gameObject.renderer.sharedMaterial=Resources.Load("Materails/beijing_terrainSmallDevices") as Material;
		}
	}
	
	
	
}
