/*
 * Single shared handle, set in Awake, to an Animation component that plays, pauses and resumes the
 * clip named Animation_H. Pausing sets that clip's speed to zero instead of stopping it, and
 * GetReSpeed reports this paused state.
 */
using UnityEngine;

public class CameraCampEvent : MonoBehaviour {
	public static CameraCampEvent instance;
	
	private Animation mAnimation;
	
	void Awake () {
		instance = this;
		mAnimation = transform.GetComponent<Animation>();
	}
	 
	public void PlayAnim() {
		if(!mAnimation.isPlaying) {
			mAnimation.CrossFade("Animation_H");
		}
	}
	
	/// <summary>
	/// 动画播放暂停处理
	/// </summary>
	public void StopAnim (){
		mAnimation["Animation_H"].speed=0f;
	}
	
	public void ReSpeed(){
		mAnimation["Animation_H"].speed=1;
	}
	
	/// <summary>
	/// 判断是否已开启动画播放暂停
	/// </summary>
	public bool GetReSpeed(){
		if(mAnimation["Animation_H"].speed==0){
			return true;
		}
		return false;
		
	}
	
	public void SetStopAnim(){
		mAnimation.Stop();  
	}
	
}
