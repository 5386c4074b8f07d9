/*
 * Plays a mine worker's animations by cross-fade, after an optional delay when started from Init.
 * PlayRun swaps the held weapon for a shown copy that is left behind in the world, and from then
 * on Update moves the model forward every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class MineModelController : MonoBehaviour {

	Animation m_Anim;
	private GameObject weapon;

	private GameObject showWeapon;

	private bool isRun;

	GameObject effect = null;

	void Awake(){
		m_Anim = GetComponent<Animation>();
		weapon = transform.FindChild("Model_JinBiDiJing_wuqi@model").gameObject;
		showWeapon = transform.FindChild("Model_JinBiDiJing_wuqi2@model").gameObject;
	}

	public void Init(float time){
		StartCoroutine(playScare(time));
	}

	IEnumerator playScare(float time){
		yield return new WaitForSeconds(time);
		PlayClip("shoujing");
	}
	

	public void createEffect()
	{
        effect = null;
		effect = PoolManager.instrance.GetResource("FX_JinBiDiJing_wakuang",this.transform, -1);
        // The pooled effect is reparented to this model and centred on it.
        effect.transform.parent = this.transform;
        effect.transform.localPosition = Vector3.zero;
	}

	public void PlayClip(string animClipName)
	{
		m_Anim.CrossFade(animClipName);
	}

	public void PlayRun()
	{
		PlayClip("taopao");
		isRun = true;
		weapon.gameObject.SetActive(false);
		showWeapon.gameObject.SetActive(true);
		showWeapon.transform.parent = null;
	}


	void Update(){
		if(isRun){
			// Moves along the model's local forward at 5 units per second.
			transform.Translate( Vector3.forward * Time.deltaTime * 5);
		}
	}
}
