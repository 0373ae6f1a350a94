/*
 * Clears static references to the finished flight's scene objects, then unloads unused assets and
 * forces a garbage collection so those objects can be freed.
 */
using UnityEngine;

public class UnLoadSceneOnPlay : MonoBehaviour {
	public static void unLoadScene(){
		if(TaskData.isPassengerTask){
	 		for(int i=0;i<SceneLoader.target.Length;i++){
				if(SceneLoader.target[i]!=null){
					SceneLoader.target[i]=null;
				}
			}
			if(SceneLoader.plane!=null){
				SceneLoader.plane=null;
			}
			if(RandomPointSpawner.pointData!=null){
				RandomPointSpawner.pointData=null;
			}
			SpeedPushBt.speedRatio=0;
		}else{
			// Battle targets are cleared only for BattleFlyingLand, while the plane is cleared for
			// every battle task.
			if(PlayingMethod.method==PlayingMethod.Method.BattleFlyingLand){
				for(int i=0;i<BattleSceneLoader.target.Length;i++){
					if(BattleSceneLoader.target[i]!=null){
						BattleSceneLoader.target[i]=null;
					}
				}
			}
			if(BattleSceneLoader.plane!=null){
				BattleSceneLoader.plane=null;
			}
		}
		// Goal references are kept for these four methods and cleared for all others.
		if(PlayingMethod.method!=PlayingMethod.Method.BattleFlyingLand&&PlayingMethod.method!=PlayingMethod.Method.BattlePassRing&&PlayingMethod.method!=PlayingMethod.Method.PassengerFlyingLand&&PlayingMethod.method!=PlayingMethod.Method.PassengerForceLanding){
			for(int i=0;i<GoalController.goals.Length;i++){
				GoalController.goals[i]=null;
			}
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
}
