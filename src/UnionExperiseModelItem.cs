/*
 * Shows one practice slot: either a pooled hero model with its name, level, training type and
 * countdown, or an empty slot that is idle if unlocked and locked otherwise. The first ShowInfo
 * call runs Reset, which looks up the child widgets and wires the award button. Each ShowInfo call
 * hides everything, stops the countdown and returns any model to the pool before filling the slot
 * again. When the countdown ends, the award button appears and requests the reward for this slot's
 * position. CloseModel and OnDisable also return the model to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UnionExperiseModelItem: MonoBehaviour {

	public UILabel lockTip;
	public UILabel nameLab;
	public UILabel levelLab;
	public UILabel typeLab;
	public UILabel overTimeLab;
	public UISprite uparrorw;

	GameObject modelParent;
	GameObject modelClone;
	GameObject modelEffect;
	GameObject Arror;
	GameObject Idle;
	GameObject awardbtn;

	bool hasInit = false;
	/// <summary>
	/// hasOpen marks an unlocked slot and hasmodel an occupied one. ShowArror reads both.
	/// </summary>
	bool hasOpen = false;
	bool hasmodel = false;
	int mPosition = 0;
	int mHeroId = 0;
	void OnDisable()
	{
		if (modelClone != null) 
		{
			// The model goes back to the pool so a disabled slot does not keep it.
			PoolManager.instrance.RecycleResource (modelClone, false);
			modelClone = null;
		}
	}

	void Reset( int index){

		hasInit = true;
		hasOpen = false;
		hasmodel = false;
		nameLab = transform.FindChild("name/nameText").GetComponent<UILabel>();
		levelLab = transform.FindChild("name/level").GetComponent<UILabel>();
		lockTip =transform.FindChild("lock").GetComponent<UILabel>();
		overTimeLab = transform.FindChild("overTime").GetComponent<UILabel>();
		typeLab = transform.FindChild("overTime/type").GetComponent<UILabel>();
		// The arrow child is named after the slot index. Reset runs only on the first call, so the
		// index from that first call decides which arrow is used.
		uparrorw = transform.FindChild(index.ToString()).GetComponent<UISprite>();
		modelParent = transform.FindChild("desktop/Pos").gameObject;
		modelEffect  = transform.FindChild("desktop/FX_Ui_XiuLian").gameObject;
		Idle  = transform.FindChild("idle").gameObject;
		awardbtn  = transform.FindChild("Award").gameObject;
		UIEventListener.Get (awardbtn).onClick = ClikcAward;
	}

	void CloseAll(bool hasName){
		if (hasName) {
			nameLab.gameObject.SetActive (false);
			levelLab.gameObject.SetActive (false);
		}
		lockTip.gameObject.SetActive (false);
		overTimeLab.gameObject.SetActive (false);
		uparrorw.gameObject.SetActive (false);
		Idle.gameObject.SetActive (false);
		awardbtn.gameObject.SetActive (false);
	}


	void ClikcAward(GameObject obj){
		// mPosition is set only when a hero is shown, so an empty slot sends the position it last
		// held.
		TcpSend.ReqGangPracticeAward (mPosition);
	}
	public void ShowInfo(int heroId,long overTime,int type,int index){
		if (!hasInit)
			Reset (index);
		CloseAll (true);
		// Stopping the old countdown stops it from later showing the award button over the new
		// contents.
		StopAllCoroutines ();
		if (modelClone != null) 
		{
			PoolManager.instrance.RecycleResource (modelClone, false);
			modelClone = null;
		}
		hasOpen = false;
		hasmodel = false;
		if(heroId != 0){
			mPosition = index;
			mHeroId = heroId;
			T_base_hero_Template  thero = XMLManager.GetHeroTplt(heroId);
			nameLab.text =thero.name;
			nameLab.gameObject.SetActive (true);
			HeroInfo heroinfo = GameManager.instrance.IsContain( heroId,GameManager.heroDic);
			if(heroinfo != null){
				nameLab.color =UIManager.instance.getHeroColor(heroinfo.quality);
			}
			else
			{
				nameLab.color =UIManager.instance.getHeroColor(thero.quality);
			}
			// Reads the level from the owned hero, with a null check as there is for the
			// colour above.
			levelLab.text = heroinfo != null ? heroinfo.level.ToString() : "";
			levelLab.gameObject.SetActive (true);
			StartCoroutine (CountTimeOver(overTime));
			typeLab.text = GetExpType(type);
			typeLab.gameObject.SetActive (true);
			modelClone = PoolManager.instrance.GetResource(thero.model_pic,modelParent.transform,LayerMask.NameToLayer("UI"));
			// Shrinks the model to 80% of the scale the pooled instance has when it is handed out.
			modelClone.transform.localScale *= 0.8f;
			modelClone.transform.localRotation = Quaternion.identity;
			modelEffect.SetActive (true);
			hasOpen = true;
			hasmodel = true;
		}
		else
		{
			modelEffect.SetActive (false);
			if(GameManager.instrance.practiceLevel > 0){
				T_base_practice_level_Template t_level = XMLManager.GetPracticeLevel (GameManager.instrance.practiceLevel);
				// The slot is unlocked when index is at most opFunction[0] of the current practice
				// level. With opFunction[0] = 3, slots 1 to 3 are open and slot 4 is locked. A
				// practiceLevel of 0 leaves every empty slot locked.
				hasOpen = index <= t_level.opFunction [0]?true:false;
			}
			if(hasOpen)
				Idle.gameObject.SetActive (true);
			else{
				int needLevel = 0;
				// Takes the first level, in DataSet enumeration order, whose opFunction[0] reaches
				// this index. If none does, the tip shows level 0.
				foreach(KeyValuePair<int,T_base_practice_level_Template> info in XMLManager.basePracticeLevel.DataSet){
					if(info.Value.opFunction[0] >= index){
						needLevel = info.Value.level;
						break;
					}
				}
				ComTool.SetReplaceLabel(lockTip,1713, needLevel.ToString());				
				lockTip.gameObject.SetActive (true);
			}
		}
	}
	public void ShowArror(bool isopen){
		// The arrow appears only on an unlocked slot with no model.
		if (hasOpen && !hasmodel )
			uparrorw .gameObject.SetActive(isopen);
		else
			uparrorw .gameObject.SetActive(false);
	}

	public void CloseModel(int closeId){
		int heroId = 0;
		// closeId is a key into heroDic. An unknown key returns early, and the model is recycled
		// only when that hero is the one shown here.
		if(GameManager.heroDic.ContainsKey(closeId))
		{
			heroId = GameManager.heroDic[closeId].heroId;

		}else
		{

			return;
		}
		if (heroId == mHeroId && modelClone != null) {
			PoolManager.instrance.RecycleResource (modelClone, false);
			modelEffect.SetActive(false);
			modelClone = null;
		}
	}

	string GetExpType(int tType){
		switch (tType) {
		case 1:
			return  XMLManager.GetContentDSTplt (1706);
		case 2:
			return   XMLManager.GetContentDSTplt (1707);
		case 3:
			return   XMLManager.GetContentDSTplt (1708);
		case 4:
			return    XMLManager.GetContentDSTplt (1709);
		default:
			// Types 1 to 4 map to content 1706 to 1709. Any other value falls back to the type 1
			// text.
			return   XMLManager.GetContentDSTplt (1706);	
		}
	}
	IEnumerator   CountTimeOver(double overTime){
		overTimeLab.gameObject.SetActive (true);
		// Real time is used, so the countdown ignores Time.timeScale. A negative overTime shows
		// the award button at once.
		float startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup - startTime <= overTime) {
			string ss =  MyTool.GetSystemTime (overTime-(Time.realtimeSinceStartup - startTime), 3);
			// The first and last characters of the formatted time are dropped before display.
			overTimeLab.text = ss.Substring(1, ss.Length-2); 
			yield return  new WaitForFixedUpdate();
		}
		// When time runs out, the countdown and type labels are hidden but the name and level
		// stay, and the award button appears.
		CloseAll ( false);
		awardbtn.gameObject.SetActive (true);
	}

}
