/*
 * On iPhone, lets the screen auto-rotate between the two landscape orientations and never to
 * portrait.
 */
using UnityEngine;

public class CameraSet : MonoBehaviour {

	void Awake () {
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			Screen.orientation = ScreenOrientation.AutoRotation; 
			Screen.autorotateToLandscapeRight = true;
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;  
		}  
	}
}
