using UnityEngine;

public class TestAnimationPlaySpeed : MonoBehaviour {

    public string strAnim = "attack";

	void Start () {
        // 0.05 plays the clip at one twentieth of normal speed.
        animation[strAnim].speed = 0.05f;
        animation.Play(strAnim);
        // ClampForever holds the last frame once the clip ends.
        animation[strAnim].wrapMode = WrapMode.ClampForever;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
