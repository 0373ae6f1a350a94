/*
 * On Awake, a device where GameData.isGoodDevice is set gets materials tokyoLand1_1 and
 * tokyoLand1_2 as shared materials; otherwise it gets one small-device material.
 */
using UnityEngine;

public class TokyoLand : MonoBehaviour
{
	void Awake(){
		if(GameData.isGoodDevice){
		Material[] Mats=new Material[2];
		for(int i=0;i<Mats.Length;i++){
		Mats[i]=Resources.Load("Materails/tokyoLand1_"+(i+1)) as Material;
		}
		gameObject.renderer.sharedMaterials=Mats;
		}else{
		gameObject.renderer.sharedMaterial=Resources.Load("Materails/tokyoLand1SmallDevices") as Material;
		}
	}
}
