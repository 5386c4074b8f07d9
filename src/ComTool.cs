/*
 * Static helpers that read templates through XMLManager and live state from GameManager and
 * UIManager, to fill labels, snapshot and compare the lineup, capture the screen and answer bag
 * queries. The two bag checks share UIManager.instance.m_bagItemTypeDic: whichever runs first
 * while it is empty fills it, and both then read it as is.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

//各种parse的方法
public static class ComTool
{
	public static Texture2D blurTex;

	// 设置文本
	public static void SetLabel(this UILabel uiLabel , int textId )
	{
		if ( uiLabel != null )
		{
			uiLabel.text = XMLManager.GetContentDSTplt (textId);
		}
	}

	// 设置需要格式化的文本
	public static void SetReplaceLabel(this UILabel uiLabel , int id , params object[] replaceContent )
	{
		if ( uiLabel != null )
		{
			// The template is a composite format string whose placeholders are filled from
			// replaceContent; string.Format throws if the template uses an index beyond the given
			// arguments.
			string TempString = XMLManager.GetContentDSTplt( id );
			//替换后，赋值给UILabel,若包含有颜色标示将会正常显示颜色
			uiLabel.text = string.Format( TempString , replaceContent );
		}
	}

	/// <summary>
	/// 获取所有Transform
	/// </summary>
	public static List<Transform>   GetAllTransforms( Transform trs )
	{
		List<Transform> result = new List<Transform> ();
		// GetComponentsInChildren includes trs itself and, with its default argument, only active
		// children.
		result.AddRange ( trs.GetComponentsInChildren<Transform> () );
		return result;
	}

	//随机叫XX限名字
	public static void RandomName(UILabel m_nameLab )
	{
		// Random.Range with int bounds excludes the upper bound, so each part is picked from index
		// 1 to count-1.
		int lastCount = XMLManager.GetBaseName (1).desc.Count;
		int firstCount = XMLManager.GetBaseName (2).desc.Count;
		m_nameLab.text = XMLManager.GetBaseName (1).desc[UnityEngine.Random.Range(1,lastCount)] + XMLManager.GetBaseName (2).desc[UnityEngine.Random.Range(1,firstCount)];
	}

	/// <summary>
	/// 保存阵型
	/// </summary>
	/// <param name="armyList">Army.</param>
	public static void SaveEmbattleInfo ( ref  List<EmbattleInfo> armyList)
	{
		// Clears the caller's list first, then copies siteId and uId of every lineup entry.
		armyList.Clear ();
		foreach (ArmyInfo info in GameManager.lineUpArmyList) {

			armyList.Add( new EmbattleInfo(){ siteId = info.siteId, uId = info.uId} );
		}
	}

	/// <summary>
	/// True only when both lists have the same count and each lineup entry has an armyList entry
	/// with the same uId and siteId; order does not matter.
	/// </summary>
	public static bool CheckEmbattleInfo ( List<EmbattleInfo> armyList )
	{
		if (GameManager.lineUpArmyList.Count != armyList.Count)
		{
			return false;
		}
		foreach (ArmyInfo info in GameManager.lineUpArmyList) {
			
			bool isHave = false;
			foreach (EmbattleInfo info1 in armyList)
			{
				if ( info1.uId == info.uId && info1.siteId == info.siteId)
				{
					isHave = true;
					break;
				}
			}
			if ( isHave == false)
				return false;
		}
		return true;
	}

	public static void SetButtonLabColor (ref UILabel button_lab , LabEffectColor effect_color)
	{
		// Enum values without a case leave effectColor unchanged.
		switch (effect_color) {

		case LabEffectColor.Gray:
			button_lab.effectColor = new Color ( 73f/255f , 73f/255f, 73f/255f );
			break;
		case LabEffectColor.Yellow:
			button_lab.effectColor = new Color( 135f/255f , 100f/255f, 0f);
			break;
		case LabEffectColor.Blue:
			button_lab.effectColor = new Color ( 0f , 87f/255f, 120f/255f );
			break;
		}
	}


	public static long  GetTargetUid(GameObject tTarget)
	{
		// An object with this exact name has its uid read from AttackTarget; all others are read
		// from Status.
		if (tTarget.name == "FX_Buff_YanShiZhiQiang")
		{
			return tTarget.GetComponent<AttackTarget>().wallUId;
		}
		else
		{
			return tTarget.GetComponent<Status>().statusCal.uId;
		}
	}

	/// <summary>
	/// 截图
	/// </summary>
	/// <returns>The image.</returns>
	public static IEnumerator CutImage ()
	{  
		Rect rect = new Rect();  

		//1宽度 2高度
		Texture2D cutImage = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,true);
		rect = new Rect(0, 0, Screen.width, Screen.height);   
		// ReadPixels has to wait for the end of the frame, after rendering is finished.
		yield return new WaitForEndOfFrame ();

		cutImage.ReadPixels(rect,0,0,true);
    	cutImage.Apply();
		// blurTex is assigned only when the coroutine is resumed after this yield.
		yield return cutImage;  
		//返回截图
		blurTex = cutImage;
	}

	public static float GetHeartAdd ( string att , int mType )
	{
		float value = 0;
		int curLv = GameManager.uInfo.exploreHeardId;
		// The level splits into q full rounds of nine and m steps into the current round. For
		// example, level 20 gives q=2 and m=2: an entry keyed 1 yields attr_value + 2*grow_value,
		// and one keyed 3 yields attr_value + grow_value. With q=0, an entry adds its attr_value
		// only once m reaches its key.
		int q = curLv / 9;
		int m = curLv % 9;
		foreach (var data in XMLManager.baseExploreHeart.DataSet) {

			// Only entries that match both the attribute name and mType are summed.
			if ( data.Value.attr == att)
			{
				if ( mType == data.Value.type)
				{
					value += q > 0 ? (data.Value.attr_value + (q-1)*data.Value.grow_value +
					              ( m >= data.Key ? data.Value.grow_value : 0)) : m >= data.Key ? data.Value.attr_value : 0;
				}
			}
		}
		return value;
	}

	public static string WeekFromIntToString ( string weedDay )
	{
		// Days 1 to 7 map to consecutive text ids. Any other number keeps the day-1 id, and
		// non-numeric input makes int.Parse throw.
		int getWeedId = 1226;
		switch (int.Parse (weedDay))
		{
		case 1:
			getWeedId = 1226;
			break;
		case 2:
			getWeedId = 1227;
			break;
		case 3:
			getWeedId = 1228;
			break;
		case 4:
			getWeedId = 1229;
			break;
		case 5:
			getWeedId = 1230;
			break;
		case 6:
			getWeedId = 1231;
			break;
		case 7:
			getWeedId = 1232;
			break;
		}
		return XMLManager.GetContentDSTplt (getWeedId);
	}

	public static bool CanStoneCompund ()
	{
		bool needSug = false;
		// Filled only when empty: one list for each page key from 1 to MAX_ITEM_NUM, each bag item
		// added under its template page_type, then each list sorted. Items whose page_type has no
		// key are left out.
		if (UIManager.instance.m_bagItemTypeDic.Count == 0)
		{
			for(int i=0;i<GlobelManager.MAX_ITEM_NUM;++i)
			{
				List<BagItemInfo> itemTypeList=new List<BagItemInfo>();
				UIManager.instance.m_bagItemTypeDic.Add(i+1,itemTypeList);
			}
			foreach(KeyValuePair<int,BagItemInfo> item in GameManager.bagItemDic)
			{
				
				T_base_item_Template tItemTemplate = XMLManager.GetBaseItemSDTplt(item.Value.id);
				if(UIManager.instance.m_bagItemTypeDic.ContainsKey(tItemTemplate.page_type))
				{
					
					UIManager.instance.m_bagItemTypeDic[tItemTemplate.page_type].Add(item.Value);
				}
			}
			//排序
			foreach(KeyValuePair<int,List<BagItemInfo>> item in UIManager.instance.m_bagItemTypeDic)
			{
				item.Value.Sort();
			}
		}
		// Scans page 6 for a stack of at least two whose stone level is below 10. This only
		// happens once the player level reaches the first GemSynthesisOpenLv config value.
		if (UIManager.instance.m_bagItemTypeDic.ContainsKey(6))
		{
			if (GameManager.uInfo.level >= XMLManager.GetBaseConfigDSTplt("GemSynthesisOpenLv").config_value[0])
			{
				foreach (var a in UIManager.instance.m_bagItemTypeDic[6])
				{
					if (a.num >= 2)
					{
						if (XMLManager.GetBaseStone(a.id).level < 10)
						{
							needSug = true;
							break;
						}
					}
				}
			}
		}
		return needSug;
	}

	public static bool HaveCanOpenCommonItem ()
	{
		bool needSug = false;
		if (UIManager.instance.m_bagItemTypeDic.Count == 0)
		{
			for(int i=0;i<GlobelManager.MAX_ITEM_NUM;++i)
			{
				List<BagItemInfo> itemTypeList = new List<BagItemInfo>();
				UIManager.instance.m_bagItemTypeDic.Add(i+1,itemTypeList);
			}
			foreach(KeyValuePair<int,BagItemInfo> item in GameManager.bagItemDic)
			{
				T_base_item_Template tItemTemplate = XMLManager.GetBaseItemSDTplt(item.Value.id);
				if(UIManager.instance.m_bagItemTypeDic.ContainsKey(tItemTemplate.page_type))
				{
					UIManager.instance.m_bagItemTypeDic[tItemTemplate.page_type].Add(item.Value);
				}
			}
			//排序
			foreach(KeyValuePair<int,List<BagItemInfo>> item in UIManager.instance.m_bagItemTypeDic)
			{
				item.Value.Sort();
			}
		}
		// Suggests opening when any treasure-page item has one of the five open-type use
		// functions.
		if (UIManager.instance != null && UIManager.instance.m_bagItemTypeDic.ContainsKey((int)BagItemType.ITEM_TREASURE))
		{
			foreach (var temp in UIManager.instance.m_bagItemTypeDic[(int)BagItemType.ITEM_TREASURE])
			{
				T_base_item_Template item = XMLManager.GetBaseItemSDTplt(temp.id);
				if (item.use_fun == (int)ItemUseFunc.ITEM_OPEN 
					|| item.use_fun == (int)ItemUseFunc.ITEM_OPEN_ENERGY
					|| item.use_fun == (int)ItemUseFunc.ITEM_OPEN_GIVE_ITEM
					|| item.use_fun == (int)ItemUseFunc.ITEM_OPEN_GIVE_SCROLL
					|| item.use_fun == (int)ItemUseFunc.ITEM_OPEN_GIVE_SAOZHUANG)
				{
					needSug = true;
					break;
				}
			}
		}
		return needSug;
	}
}
