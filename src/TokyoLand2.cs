/*
 * On Awake, a device where GameData.isGoodDevice is set gets three materials, tokyoLand2_1 to
 * tokyoLand2_3, as shared materials; otherwise it gets one small-device material.
 */
using UnityEngine;

public class TokyoLand2 : MonoBehaviour {
	void Awake(){
		if(GameData.isGoodDevice){
		Material[] Mats=new Material[3];
		for(int i=0;i<Mats.Length;i++){
		Mats[i]=Resources.Load("Materails/tokyoLand2_"+(i+1)) as Material;
		}
		gameObject.renderer.sharedMaterials=Mats;
		}else{
		gameObject.renderer.sharedMaterial=Resources.Load("Materails/tokyoLand2SmallDevices") as Material;
		}
	}
}
