/*
 * Runs the soul mark page: it shows the total instance stars, the soul power they give and three
 * claim options, and it opens the hero or army soul mark screens. Awake caches widgets and loads
 * three config tables. diamondValue holds rows of a multiple and its diamond cost, and starvalue
 * holds star thresholds paired by index with soulvalue. InitPage must run after Awake, because it
 * sums stars again, fills the options from those tables and builds the colour-marked rule text.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoulMarkView : View {
	private GameObject m_GoCopy;
	private UILabel m_CopyStarNum;
	private UILabel m_GetSoulPower;
	private GameObject m_GoHeroSoul;
	private GameObject m_GoArmySoul;
	private int m_SoulNum;
	private GameObject m_SoulTip;
	private UILabel m_Tips;
	private GameObject m_ShowTip;

	private int mStar;
	private int mMineVipLv;
	private UILabel m_Own;

	private List<GetSoulPowerItem> listSoulPowerItem = new List<GetSoulPowerItem>();

	/// <summary>
	/// Each row is read as [multiple, diamond cost]; rows 0 and 1 give the default multiples for
	/// options 1 and 2.
	/// </summary>
	private List<List<int>> diamondValue = new List<List<int>>();
	private List<int> soulvalue = new List<int>();
	/// <summary>
	/// Ascending star thresholds; index i pairs with soulvalue[i] and is used in SetRule.
	/// </summary>
	private List<int> starvalue = new List<int>();

	void Awake(){
		m_GoCopy = transform.FindChild ("Panel/GetSoulPowerUI/CurretnCopy/Gocopy").gameObject;
		m_CopyStarNum = transform.FindChild ("Panel/GetSoulPowerUI/CurretnCopy/starNum").GetComponent<UILabel> ();
		m_GetSoulPower = transform.FindChild ("Panel/GetSoulPowerUI/Soul/Num").GetComponent<UILabel> ();
		m_GoHeroSoul = transform.FindChild ("Panel/OpenSoulUI/EnterHeroSoul").gameObject;
		m_GoArmySoul = transform.FindChild ("Panel/OpenSoulUI/EnterArmySoul").gameObject;

		m_SoulTip = transform.FindChild ("Panel/SoulTip").gameObject;
		m_Tips = transform.FindChild ("Panel/SoulTip/Rlue").GetComponent<UILabel> ();
		m_ShowTip = transform.FindChild ("Panel/GetSoulPowerUI/Soul/Tips").gameObject;

		m_Own = transform.FindChild ("Panel/GetSoulPowerUI/NowSoul").GetComponent<UILabel> ();

		// Expects exactly three option items, named 0, 1 and 2 under the table.
		for (int i = 0; i < 3; i++) {
			GameObject go = transform.FindChild ("Panel/GetSoulPowerUI/SelectSoul/Table/" + i).gameObject;
			listSoulPowerItem.Add (go.GetComponent<GetSoulPowerItem> ());
			go = null;
		}

		diamondValue = MyTool.GetXmlSecondaryChild (GameManager.ReceivedConfig ["GetMultipleCostDiamond"]);
		starvalue = XMLManager.GetBaseConfigDSTplt ("StarTransformRange").config_value;
		soulvalue = XMLManager.GetBaseConfigDSTplt ("StarTransformParams").config_value;

		UIEventListener.Get (m_GoHeroSoul).onClick = GoHeroUI;
		UIEventListener.Get (m_GoArmySoul).onClick = GoArmyUI;
		UIEventListener.Get (m_GoCopy).onClick = GoCopy;
		UIEventListener.Get (m_ShowTip).onPress = PressTip;

		foreach (KeyValuePair<int, T_base_vip_Template> temp in XMLManager.baseVipDS.DataSet) {
			// mMineVipLv ends as the lv of the last enumerated VIP entry whose get_multiple is at
			// most the first configured multiple. Players at or below it get the configured
			// multiples in SetSoulItemInfo.
			if(temp.Value.get_multiple <= diamondValue[0][0])
			{
				mMineVipLv = temp.Value.lv;
			}
		}
	}

	public override void InitPage ()
	{
		// Reset before summing, so repeated InitPage calls do not add up.
		mStar = 0;
		foreach (KeyValuePair<int,InstacneInfo> info in GameManager.instanceDic) {
			mStar += GameManager.instrance.GetStarNum(info.Value.scoreStar);
		}

		ComTool.SetReplaceLabel (m_Own, 2583,GameManager.uInfo.soulPoint);
		m_CopyStarNum.text = string.Format(XMLManager.GetContentDSTplt(5407),mStar.ToString());

		m_SoulNum = GameManager.instrance.SetGetSoul (mStar);
		// A nonzero isGetSoul means today's soul has been claimed, so 0 is shown while the options
		// still use m_SoulNum.
		if (GameManager.uInfo.isGetSoul != 0) {
			m_GetSoulPower.text = "0";
		} else {
			m_GetSoulPower.text = m_SoulNum.ToString ();
		}
		SetSoulItemInfo ();

		m_Tips.text = SetRule ();
	}
	
	void GoHeroUI(GameObject obj)
	{
		// The first config_value is the required level; below it only a fly text appears.
		int level=XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv").config_value[0];
		
		if(GameManager.uInfo.level<level)
		{
			UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1642),level));
			return;
		}
		Debug.Log ("进入英雄刻印界面");
		Debugger.Log("英雄刻印界面","#00ff00");

		// Both entry buttons open the same UI state; isHeroSoulMark decides whether it shows
		// heroes or army units.
		UIManager.instance.isHeroSoulMark = true;
		UIManager.instance.SetState (UIState.UI_HeroSoulMark, false);
	}

	void GoArmyUI(GameObject obj)
	{
		int level=XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv").config_value[0];
		if(GameManager.uInfo.level<level)
		{
			UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1642),level));
			return;
		}


		Debug.Log ("进入小兵灵魂刻印");
		Debugger.Log("小兵刻印界面","#00ff00");
		UIManager.instance.isHeroSoulMark = false;
		UIManager.instance.SetState (UIState.UI_HeroSoulMark,false);
	}

	//进入副本
	void GoCopy(GameObject obj)
	{
		Debug.Log ("进副本界面");

		// Going to the map needs at least one hero in the line-up.
		if(GameManager.lineUpHeroList.Count==0)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(774));
			return;
		}
		//隐藏小人
		UIManager.instance.SetState (UIState.UI_MapPanel_new,false);

		CityView.instance.InitHeroModel();
		
		GameManager.instrance.isMapBack = false;
		
		//行动先显示相机
		UIManager.instance.UICam.SetActive(true);
	}

	//刻印 刻印值
	private int SetGetSoul(int starNum)
	{
		int soul = 0;
		for(int i =0;i<starvalue.Count;i++)
		{
			if(i==0)
			{
				if(starvalue[0]>starNum)
				{
					soul = 0;
					break;
				}
			}else{
				if(i == starvalue.Count-1)
				{
					if(starvalue[i] <= starNum)
					{
						soul = soulvalue[i];
						break;
					}
				}else
				{
					if(starvalue[i-1] <= starNum && starNum <= starvalue[i])
					{
						soul = soulvalue[i-1];
						break;
					}
				}

			}
		}
		return soul;

	}

	// 不同倍率，随机消耗钻石
	private void SetSoulItemInfo()
	{
		// Option 0 is the free base amount. Options 1 and 2 multiply it, using config rows 0 and 1
		// at or below mMineVipLv and otherwise the VIP template's get_multiple minus 1 and
		// get_multiple. For example, a base of 50 with multiple 3 and row [3,40] shows 150 for 40
		// diamonds.
		for (int i = 0; i < listSoulPowerItem.Count; i++) {
			if(i == 0)
			{
				listSoulPowerItem[i].SetData(m_SoulNum,0,0);
			}else if(i == 1)
			{
				if(GameManager.uInfo.vipLv <= mMineVipLv)
				{
					int mulitple = diamondValue[0][0];
					int diamond = GetDiamond(mulitple);
					listSoulPowerItem[i].SetData(m_SoulNum * mulitple,diamond,mulitple);
				}else
				{
					int mulitple = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).get_multiple - 1;
					int diamond = GetDiamond(mulitple);
					listSoulPowerItem[i].SetData(m_SoulNum * mulitple,diamond,mulitple);
				}
			}else if(i == 2)
			{
				int mulitple = 0;
				if(GameManager.uInfo.vipLv <= mMineVipLv)
				{
					mulitple = diamondValue[1][0];
				}else
				{
					mulitple = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).get_multiple;
				}

				int diamond = GetDiamond(mulitple);
				listSoulPowerItem[i].SetData(m_SoulNum * mulitple,diamond,mulitple);
			}
		}
	}

	private int GetDiamond(int mulitple)
	{
		// Returns the cost of the first row whose multiple matches, or 0 when none matches.
		for (int i = 0; i < diamondValue.Count; i++) {
			if(diamondValue[i][0] == mulitple)
			{
				return diamondValue[i][1];
			}
		}

		return 0;
	}

	//规则
	private void PressTip(GameObject obj,bool isPress)
	{
		// The rule tip is visible only while the button is held down.
		if(isPress)
		{
			m_SoulTip.SetActive(true);
		}else{
			m_SoulTip.SetActive(false);
		}
	}

	//灵魂刻印规则
	private string SetRule()
	{
		// Builds one line per star band, wrapping the band containing mStar in the [01FE09]...[-]
		// colour tag. For thresholds [10,20] and mStar 15, it gives 1-10 for 0, then 11-20 for
		// soulvalue[0] highlighted, then a final line in content 5427 for 21 and up at
		// soulvalue[1].
		string str = string.Empty;
		for (int i = 0; i < starvalue.Count; i++) {
			if(i == 0)
			{
				if(mStar <= starvalue[i])
				{
					string strResult = "[01FE09]"+string.Format(XMLManager.GetContentDSTplt(5426),1,starvalue[i],0)+"[-]";
					str = str + strResult + "\n";
					strResult = null;
				}else{
					str = string.Format(XMLManager.GetContentDSTplt(5426),1,starvalue[i],0)+"\n";
				}

			}else if(i < starvalue.Count)
			{
				if(starvalue[i-1]+1 <= mStar && mStar <= starvalue[i])
				{
					string strResult = "[01FE09]"+string.Format(XMLManager.GetContentDSTplt(5426),starvalue[i-1]+1,starvalue[i],soulvalue[i-1])+"[-]";
					str = str + strResult + "\n";
					strResult = null;
				}
				else
				{
					str += string.Format(XMLManager.GetContentDSTplt(5426),starvalue[i-1]+1,starvalue[i],soulvalue[i-1])+"\n";
				}
				
				if(i == starvalue.Count-1)
				{
					if(starvalue[i]+1 <= mStar)
					{
						string strResult = "[01FE09]" + string.Format(XMLManager.GetContentDSTplt(5427),starvalue[i]+1,soulvalue[i])+"[-]";
						str = str + strResult + "\n";
						strResult = null;
					}else{
						// The non-highlighted last line gets no trailing newline.
						str += string.Format(XMLManager.GetContentDSTplt(5427),starvalue[i]+1,soulvalue[i]);
					}

				}
			}
		}
		
		return str;
	}

}
