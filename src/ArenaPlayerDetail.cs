/*
 * Fills a player detail popup from a MatchPlayerInfo. Widgets are looked up by child path once and
 * cached behind isInit, so ShowPlayerDetail works whether or not Awake has already run. Three
 * hero, three army and three skill slots are filled in order from the player's id lists, and the
 * close button just deactivates the object.
 */
using UnityEngine;

public class ArenaPlayerDetail : MonoBehaviour
{
	private UISprite heroIcon;
	private UILabel heroVipLv;
	private UILabel heroLab;
	
	private FBMonsterItem[] heroList = new FBMonsterItem[3];
	private FBMonsterItem[] armyList = new FBMonsterItem[3];
	private FBMonsterItem[] otcSkillList = new FBMonsterItem[3];

	private bool isInit = false;

	void Awake()
	{
		if(!isInit)
		{
			GetWidget();
		}
		
		UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = Close;
	}

	void Close(GameObject obj)
	{
		gameObject.SetActive(false);
	}

	void GetWidget()
	{
		if(isInit)
		{
			return;
		}


		heroIcon = transform.FindChild("Icon").GetComponent<UISprite>();

		for(int i = 0; i < 3; i++)
		{
			heroList[i] = transform.FindChild("HeroList/" + i).GetComponent<FBMonsterItem>();
			
			armyList[i] = transform.FindChild("ArmyList/" + i).GetComponent<FBMonsterItem>();
			
			otcSkillList[i] = transform.FindChild("SkillList/" + i).GetComponent<FBMonsterItem>();
			
			
		}
		
		heroVipLv = transform.FindChild("Icon/Label").GetComponent<UILabel>();
		heroLab = transform.FindChild("Icon/Name").GetComponent<UILabel>();

		isInit = true;
	}

	public void ShowPlayerDetail(MatchPlayerInfo playInfo)
	{
		if(!isInit)
		{
			GetWidget();
		}

		heroIcon.spriteName = playInfo.icon;
		heroLab.text = playInfo.name + " LV" + playInfo.lv;
		// The VIP label is shown only when the VIP level is above 0.
		if(playInfo.vipLv > 0)
		{
			heroVipLv.text = "VIP" + playInfo.vipLv;
			heroVipLv.gameObject.SetActive(true);
		}
		else
		{
			heroVipLv.gameObject.SetActive(false);
		}


		//英雄

		for(int i = 0; i < 3; i++)
		{
			// Slots beyond the end of the list get id 0, and lists longer than three are cut off.
			// The army and skill loops below follow the same rule.
			if(i < playInfo.heroidList.Count)
			{
				heroList[i].SetHeroData(playInfo.heroidList[i]);
			}
			else
			{
				heroList[i].SetHeroData(0);
			}
		}


		//兵团

		for(int i = 0; i < 3; i++)
		{
			if(i < playInfo.armyidList.Count)
			{
				armyList[i].SetArmyData(playInfo.armyidList[i]);
			}
			else
			{
				armyList[i].SetArmyData(0);
			}
		}

		//技能

		for(int i = 0; i < 3; i++)
		{
			if(i < playInfo.otcidList.Count)
			{
				otcSkillList[i].SetSkillData(playInfo.otcidList[i]);
			}
			else
			{
				otcSkillList[i].SetSkillData(0);
			}
		}
	}
}
