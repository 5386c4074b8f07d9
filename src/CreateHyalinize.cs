/*
 * Makes a target see-through for five seconds. SetInitData marks the target's status as
 * hyalinized, switches every skin material to the Custom/SimpleAlpha shader and schedules
 * RestShaderColor. RestShaderColor clears the flag and restores each material's shader from
 * originalShader.
 */
using UnityEngine;

public class CreateHyalinize : MonoBehaviour {
	private Controller controller;
	
	public void SetInitData(GameObject mTarget){
		controller = mTarget.GetComponent<Controller> ();
		if (null != controller) {
			controller.status.statusCal.isHyalinize = true;
			if (null != controller.mPlayEffect && controller.mPlayEffect.skin != null) {
				for (int i=0;i< controller.mPlayEffect.skin.Length;i++){
					for (int j=0;j<controller.mPlayEffect.skin [i].materials.Length;j++){
						controller.mPlayEffect.skin [i].materials[j].shader = Shader.Find ("Custom/SimpleAlpha");
					}
				}
			} 
		}
		// Scheduled even when the target has no Controller, in which case the restore does
		// nothing.
		Invoke("RestShaderColor",5f);
	}

	private void RestShaderColor(){
		if (null != controller) {
			controller.status.statusCal.isHyalinize = false;
		}
		if (null != controller && null != controller.mPlayEffect && controller.mPlayEffect.skin != null) {
			for (int i=0;i< controller.mPlayEffect.skin.Length;i++){
				for (int j=0;j<controller.mPlayEffect.skin [i].materials.Length;j++){
					// originalShader is indexed by [renderer, material] and must match the skin
					// layout at the time of the swap.
					controller.mPlayEffect.skin [i].materials[j].shader =controller.mPlayEffect.originalShader[i,j];
				}
			} 
		}
		CancelInvoke("RestShaderColor");
	}
}
