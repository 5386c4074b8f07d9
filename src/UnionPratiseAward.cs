using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

public class UnionPratiseAward : MonoBehaviour {

	UILabel m_content;					//描述
	GameObject m_mask;
	int oldNum = 0;						//旧的数量
	int newNum = 0;						//新的数量

	TweenScale m_tw;

	 List<GameObject> m_RewardItemObjList = new List<GameObject> ();

	UITable m_RewardTable;
	UISprite item;
	UISprite icon;
	UISprite iconQuality;
	UILabel expNum;//EXP数值
	UILabel expNumAdd;//增加的经验数值
	UILabel heroName;//英雄姓名
	UILabel heroLv;//英雄等级
	UISlider expSlider;//显示经验的进度条
	private void Awake(){
		m_mask = transform.FindChild ("Mask/Mask").gameObject;
		m_tw = transform.FindChild ("Reward").GetComponent<TweenScale> ();
		item = transform.FindChild ("Reward/Item").GetComponent<UISprite>();
		icon = transform.FindChild ("Reward/Icon").GetComponent<UISprite>();
		m_RewardTable = transform.FindChild ("Reward/Plane/Table").GetComponent<UITable>();
		iconQuality = transform.FindChild("Reward/Icon/Quality").GetComponent<UISprite>();
		expNum = transform.FindChild("Reward/Plane/Table/Exp/Num").GetComponent<UILabel>();
		expNumAdd = transform.FindChild("Reward/ExpAdd").GetComponent<UILabel>();
		heroName = transform.FindChild("Reward/Name").GetComponent<UILabel>();
		heroLv = transform.FindChild("Reward/Level").GetComponent<UILabel>();
		expSlider = transform.FindChild("Reward/ExpSlider").GetComponent<UISlider>();
		UIEventListener.Get (m_mask).onClick = DoClose;
	}

	void OnDisable(){
		m_tw.ResetToBeginning ();
	}

	/// <summary>
	/// Sets the info.
	/// </summary>
	/// <param name="reward">Reward.</param>
	public void SetInfo(ResAwardPracticeMsg reward){
		//数据初始化
		DestroyRewardRows();
		// The scale tween plays before the early return below, so the popup still animates in even
		// when nothing is filled.
		m_tw.PlayForward ();
		
		int heroId = 0;
		// Only the first hero entry is used; if that hero is not in the local hero dictionary, the
		// popup stays open with the previous hero's details and no rewards are added.
		if(GameManager.heroDic.ContainsKey(reward.heroRewardMsg[0].uId)){

			heroId = GameManager.heroDic[reward.heroRewardMsg[0].uId].heroId;

		}else{
			return;
		}

		T_base_hero_Template m_hero = XMLManager.GetHeroTplt(heroId);
		icon.spriteName = m_hero.head_pic;
		
		HeroInfo heroInfos = GameManager.instrance.IsContain(heroId, GameManager.heroDic);
		iconQuality.spriteName = UIManager.instance.getHeroQuality(heroInfos.quality);
		
		int needExp = XMLManager.GetBaseHeroexpDSTplt (reward.heroRewardMsg[0].nowLv).hero_need_exp;
		
		//奖励内容初始化
		item.gameObject.SetActive (false);
		for (int j = 0; j < reward.rewardMsg.Count; j++) {		
			GameObject itemObj = PoolManager.instrance.GetResource("UI_RewardItem", m_RewardTable.transform, LayerMask.NameToLayer("BlurTip"));					
			m_RewardItemObjList.Add(itemObj);
			
			RewardItemScript rewardItem = itemObj.GetComponent<RewardItemScript>();
			rewardItem.Init(reward.rewardMsg[j],false);
			itemObj = null;
			rewardItem = null;
			
		}
		// 增加的经验	
		expNum.text = reward.heroRewardMsg[0].addexp.ToString ();
		expNumAdd.text = "EXP+" + reward.heroRewardMsg[0].addexp.ToString ();
		heroName.text = m_hero.name.ToString();
		heroName.color = UIManager.instance.getHeroColor(heroInfos.quality);
		// Progress within the current level, e.g. nowExp 150 with needExp 600 gives a bar at 0.25.
		expSlider.value = (float)reward.heroRewardMsg[0].nowExp /  (float)needExp;
		heroLv.text = "Lv" + reward.heroRewardMsg[0].nowLv.ToString ();
		m_RewardTable.repositionNow = true;
	}

	void DoClose(GameObject go){
		//数据初始化
		DestroyRewardRows();
		
		// Reward items were removed by DestroyImmediate in DestroyRewardRows, so only this panel
		// itself goes back to the pool.
		PoolManager.instrance.RecycleResource (gameObject, false);
	}

	// Every row except the permanent "Exp" row is destroyed, so the table only ever holds the Exp
	// row plus the last call's reward items. The loop runs backwards, as each destroy removes a child.
	void DestroyRewardRows(){
		for(int i = m_RewardTable.transform.childCount - 1; i >= 0; i--)
		{
			Transform m_tf = m_RewardTable.transform.GetChild(i);
			if(m_tf.name!="Exp")
			{
				DestroyImmediate(m_tf.gameObject);
			} 
		}
	}
}
