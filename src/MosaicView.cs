/*
 * Shows the gems inlaid in the selected equipment's three holes next to the gems in the bag, and
 * lets the player add and remove them before the result is sent to the server. Each enable runs
 * Init, which rebuilds UIManager's bag-by-type lists, redraws each hole through ShowHole and
 * refills the gem list through ShowAllDiamon. currMosaic holds the working stone for each hole;
 * CheckHole and ReduceDiamond edit it, and ClosePanel sends it together with the equipment uId.
 * powAdd sums the add_power of placed stones and is shown in the equipStrengLv label.
 */
using UnityEngine;
using System.Collections.Generic;

public class MosaicView : MonoBehaviour
{
	private GameObject closeBtn;						//关闭按键
	private UISprite equipIcon;							//装备 图标
	private UISprite equipQuality;						//装备品质
	private UILabel equipName;							//装备名字
	private UILabel equipStrengLv;						//强化
	public UITable uiTable;								//table
	/// <summary>
	/// Running total of add_power over placed stones; it is reset in Init and adjusted on every add
	/// and removal.
	/// </summary>
	private int powAdd;

	private int TOTAL_HOLE_NUM = 3;						//最多3个孔
	private GameObject[] holeQuality = new GameObject[3];
	private UISprite[] holeIcon = new UISprite[3];
	private UISprite[] holeLock = new UISprite[3];
	private UILabel[] holeLevel = new UILabel[3];
	private UILabel[] holeAttr = new UILabel[3];
	/// <summary>
	/// Strengthen levels from the stoneHole config; the hole at index i opens when the equipment
	/// strengthen level is at least entry i.
	/// </summary>
	private List<int> openLvList;						//开孔 至少需要强化度

	/// <summary>
	/// Pooled gem rows reused across refreshes; only the first currCount rows are in use and the
	/// rest are hidden.
	/// </summary>
	private List<MossaicItem> itemList = new List<MossaicItem>();
	private int currCount;
	/// <summary>
	/// Working stone for each hole: id -1 marks a locked hole, an id of 0 is what CheckHole treats
	/// as an empty hole, and a positive id is an inlaid stone.
	/// </summary>
	private T_base_stone_Template[] currMosaic = new T_base_stone_Template[3];	//主面板--展示面板--3个宝石孔位
	private int[] oriMosaic = new int[3];
	
	void Awake()
	{
		closeBtn = transform.FindChild("CloseBtn").gameObject;
		equipIcon = transform.FindChild("Icon").GetComponent<UISprite>();
		equipQuality = transform.FindChild("Icon/Quality").GetComponent<UISprite>();
		equipName = transform.FindChild("GemAtt/EquipName").GetComponent<UILabel>();
		equipStrengLv = transform.FindChild("GemAtt/GemAdd").GetComponent<UILabel>();
		uiTable = transform.FindChild("GemAtt/GemPanel/ScrollViewList/Table").GetComponent<UITable>();
		openLvList = XMLManager.GetBaseConfigDSTplt("stoneHole").config_value;

		for(int i = 0; i < TOTAL_HOLE_NUM; i++)
		{
			// Hole objects are named by their index, which ShowTips later parses back from the
			// name.
			string pathName = "GemAtt/IconList/" + i.ToString();
			holeIcon[i] = transform.FindChild(pathName).GetComponent<UISprite>();
			holeQuality[i] = transform.FindChild(pathName+"/Quality").gameObject;
			holeLock[i] = transform.FindChild(pathName+"/lock").GetComponent<UISprite>();
			holeLevel[i] = transform.FindChild(pathName+"/Lv").GetComponent<UILabel>();
			holeAttr[i] = transform.FindChild(pathName+"/Attr").GetComponent<UILabel>();

			GameObject pItem = holeIcon[i].transform.FindChild("Bg").gameObject;
			// Clicking a hole's background shows its unlock tip.
			UIEventListener.Get(pItem).onClick = ShowTips;

		}
		UIEventListener.Get(closeBtn).onClick = ClosePanel;
	}
	
	
	void OnEnable()
	{
		Init();
		NotifyManager.AddEventHandle(((FunctionAction)FunctionAction.Action_EquipStoneFresh).ToString(), RefreshStone);
	}
	
	void OnDisable()
	{
		NotifyManager.RemoveEventHandle(((FunctionAction)FunctionAction.Action_EquipStoneFresh).ToString(), RefreshStone);
		this.gameObject.SetActive(false);
	}

	public void Init()
	{
		// Nothing is drawn without a selected equipment.
		if(UIManager.instance.selectEquipInfo == null)
		{
			return;
		}

		// All holes start locked with id -1; ShowHole overwrites only the open ones.
		currMosaic = new T_base_stone_Template[]{new T_base_stone_Template{id=-1},new T_base_stone_Template{id=-1},new T_base_stone_Template{id=-1}};
		oriMosaic = new int[3];

#region 宝石-宝石显示相关
		// Rebuilds the per-type bag lists from scratch. There is one empty list for each key from
		// 1 to MAX_ITEM_NUM, each bag item is added under its template's page_type if that key
		// exists, and then every list is sorted.
		UIManager.instance.m_bagItemTypeDic.Clear();
		if(UIManager.instance.m_bagItemTypeDic.Count == 0)
		{
			for(int i = 0; i < GlobelManager.MAX_ITEM_NUM; i ++)
			{
				List<BagItemInfo> itemList = new List<BagItemInfo>();
				UIManager.instance.m_bagItemTypeDic.Add(i + 1, itemList);
			}
			foreach(KeyValuePair<int,BagItemInfo> item in GameManager.bagItemDic)
			{
				T_base_item_Template temp = XMLManager.GetBaseItemSDTplt(item.Value.id);
				if(UIManager.instance.m_bagItemTypeDic.ContainsKey(temp.page_type))
				{
					UIManager.instance.m_bagItemTypeDic[temp.page_type].Add(item.Value);
				}
			}
			foreach(KeyValuePair<int,List<BagItemInfo>> item in UIManager.instance.m_bagItemTypeDic)
			{
				item.Value.Sort();
			}
		}
#endregion
		
		T_base_equip_Template temple = XMLManager.GetBaseEquipDSTplt(UIManager.instance.selectEquipInfo.id);	//装备模板
		EquipInfo equipInfo = UIManager.instance.selectEquipInfo;
		powAdd = 0;
		equipIcon.spriteName = temple.pic;
		// Hand soul equipment uses the s_quality frame set; other types use the plain quality
		// frames.
		if(temple.type == (int)EquipItemType.HandSoul)
		{
			equipQuality.spriteName = "s_quality" + temple.quality;
		}
		else
		{
			equipQuality.spriteName = "quality" + temple.quality.ToString();
		}
		equipName.text = temple.name;
		equipName.color = UIManager.instance.getColor(temple.quality);
		for( int i = 0; i < TOTAL_HOLE_NUM; i++)
		{
			// Example: with thresholds 0, 5 and 10 and a strengthen level of 7, holes 0 and 1 open
			// and hole 2 stays locked.
			ShowHole(equipInfo.strengthenLv >= openLvList[i]? true : false,i,equipInfo);
		}
		equipStrengLv.text = powAdd.ToString();
		ShowAllDiamon();
	}

	public void ChangeHole(int holeId, int diaId)
	{

	}

	/// <summary>
	/// 根据装备孔数 插上宝石
	/// </summary>
	/// <param name="tt"></param>
	/// <param name="tStone"></param>
	public bool AddDiamond(T_base_item_Template tt, T_base_stone_Template tStone)
	{
		
		bool success = CheckHole(tStone);
		return success;
	}
	/// <summary>
	/// 拿下宝石
	/// </summary>
	/// <param name="holeId"></param>
	public void ReduceDiamond(int holeId, T_base_stone_Template tStone)
	{
		// Only a hole holding a stone with a positive id can be emptied. The hole is redrawn as
		// open with no stones, which also resets its entry to an empty template.
		if(currMosaic[holeId].id > 0)
		{
			currMosaic[holeId] = new T_base_stone_Template();
			ShowHole(true,holeId,new EquipInfo());
			powAdd -= tStone.add_power;
			equipStrengLv.text = powAdd.ToString();
			// The removed gem goes back to the list. An existing row with the same item id takes
			// it back; otherwise a new one-count entry goes into the next row, reusing a pooled
			// row or fetching one when all rows are in use.
			bool findItem = false;
			for(int i = 0; i < currCount; i++)
			{
				if(itemList[i].bagInfo.id == tStone.id)
				{
					itemList[i].BackDiamond();
					findItem = true;
					break;
				}
			}
			if(!findItem)
			{
				BagItemInfo temp = new BagItemInfo();
				temp.num = 1;
				temp.id = tStone.id;
				temp.type = 6;
				temp.uId = currCount;
				if(currCount >= itemList.Count)
				{
					GameObject obj = PoolManager.instrance.GetResource("UI_GemItem", uiTable.transform, LayerMask.NameToLayer("UI"));
					MossaicItem item = obj.GetComponent<MossaicItem>();
					itemList.Add(item);
					obj = null;
					item = null;
				}
				itemList[currCount].SetInfo(temp,false,this);
				itemList[currCount].gameObject.SetActive(true);
				currCount++;
				
			}
			
			uiTable.Reposition();
		}
	}
	
	private bool CheckHole(T_base_stone_Template tStone)
	{
		int total = currMosaic.Length;
		int index = -1;
		bool haveType = false;
		bool isEmpty = false;
		
		// The first hole with id 0 becomes the target, and any unlocked hole holding a stone of
		// the same type blocks the inlay.
		for(int i = 0; i < total; i++)						//获取宝石孔 是否可镶嵌
		{
			if(currMosaic[i].id == 0 && index == -1)
			{
				isEmpty = true;
				index = i;
			}
			if(currMosaic[i].id != -1 && currMosaic[i].type == tStone.type)
			{
				haveType = true;
			}
		}
		
		// The inlay succeeds only when an empty hole exists and no stone of this type is placed. A
		// duplicate type shows text 1240 and a full set of holes shows text 1241; the type check
		// wins when both apply.
		if(isEmpty && !haveType)
		{
			currMosaic[index] = tStone;
			holeQuality[index].SetActive(true);
			holeQuality[index].GetComponent<UISprite>().spriteName = "quality" + XMLManager.GetBaseItemSDTplt(tStone.id).quality;
			holeIcon[index].enabled = true;
			holeIcon[index].spriteName = XMLManager.GetBaseItemSDTplt(tStone.id).pic_id;
			holeLock[index].spriteName = "common_gem";
			holeLock[index].MakePixelPerfect();
			holeLevel[index].gameObject.SetActive(true);
			holeAttr[index].enabled = true;
			// The tip for this special guide step is closed when the stone lands, before the
			// hole's item shows its effect.
			if(holeIcon[index].GetComponent<MossaicItem>() != null)
			{
                
				if(GuideManager.instance.SpecialpathIndex == 6 && GuideManager.instance.SpecialstepIndex == 4)
				{
					GuideManager.instance.CloseSpecialTipObj();
				}
				holeIcon[index].GetComponent<MossaicItem>().SetInfo(tStone.id);
				holeIcon[index].GetComponent<MossaicItem>().ShowUpEffect();
			}
            powAdd += tStone.add_power;
            equipStrengLv.text = powAdd.ToString();
		}
		else if(haveType)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1240));
		}
		else if(!isEmpty)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1241));
		}
		return (isEmpty && !haveType);
	}
	
	/// <summary>
	/// Copies each stored stone id into oriMosaic at its hole position.
	/// </summary>
	private void SaveHoleInfo()
	{
		EquipInfo equipInfo = UIManager.instance.selectEquipInfo;
		for(int i = 0, count = equipInfo.equipStones.Count;i < count;i++)
		{
			EquipStoneInfo es = equipInfo.equipStones[i];
			oriMosaic[es.pos] = es.id;
		}
		
	}
	
	private void ShowHole(bool isOpen ,int holeIndex, EquipInfo equipInfo)
	{
		bool canShow = false;
		int index = 0;
		if(isOpen)
		{
			// Finds the stored stone whose pos matches this hole; if several match, the last one
			// supplies the icon and data.
			for(int i = 0, count = equipInfo.equipStones.Count;i < count;i++)		//数据库里已存储的宝石链表-先找到该孔位的宝石
			{
				if(equipInfo.equipStones[i].pos == holeIndex)
				{
					canShow = true;
					index = i;
					holeQuality[holeIndex].GetComponent<UISprite>().spriteName = "quality" + XMLManager.GetBaseItemSDTplt(equipInfo.equipStones[i].id).quality;
				}
			}
			if(canShow)
			{
				holeIcon[holeIndex].spriteName = XMLManager.GetBaseItemSDTplt(equipInfo.equipStones[index].id).pic_id;
				holeIcon[holeIndex].GetComponent<MossaicItem>().SetInfo(equipInfo.equipStones[index].id);
				T_base_stone_Template temp = XMLManager.GetBaseStone(equipInfo.equipStones[index].id);
				holeLevel[holeIndex].text = "Lv" + temp.level.ToString();
				// The attribute line is shown only when the stone's attribute name has a template;
				// otherwise it is cleared.
				if(XMLManager.baseFightattrnameDS.HasTemplate(temp.attributename))
				{
					holeAttr[holeIndex].text = XMLManager.GetBaseFightattrnameDSTplt(temp.attributename).desc + "+" + temp.attributevalue;
				}
				else
				{
					holeAttr[holeIndex].text = string.Empty;
				}
                powAdd += temp.add_power;
				currMosaic[holeIndex] = temp;	//显示 孔位 方框面板--计算宝石孔
			}
			else
			{
				// An open hole with no stone gets an empty template so that CheckHole can fill it.
				currMosaic[holeIndex] = new T_base_stone_Template();
				holeIcon[holeIndex].GetComponent<MossaicItem>().ShowNoHoleEffect();
			}
		}
		else
		{
			// A locked hole keeps its currMosaic entry and only loses its effect; below, the lock
			// sprite follows isOpen and the icon, level and attribute visibility follow canShow.
			holeIcon[holeIndex].GetComponent<MossaicItem>().RemoveEffect();
		}
		holeQuality[holeIndex].SetActive(canShow ? true : false);
		holeIcon[holeIndex].enabled = canShow ? true : false;
		holeLock[holeIndex].spriteName = isOpen? "common_gem":"common_gem_lock";
		holeLock[holeIndex].MakePixelPerfect();
		holeLevel[holeIndex].gameObject.SetActive(canShow ? true : false);
		holeAttr[holeIndex].enabled = canShow? true : false;
	}

	private void ShowAllDiamon()
	{
		int type = (int)BagBtnType.Diamond;
		currCount = 0;
		UIManager.instance.m_bagItemTypeDic[type].Sort();
		// Rows are reused in order. An existing row is reactivated and refilled, a missing one is
		// fetched from the pool, and leftover rows past currCount are hidden before the table is
		// laid out.
		for(int i = 0, count = UIManager.instance.m_bagItemTypeDic[type].Count; i < count; i++)
		{
			if(currCount >= itemList.Count)
			{
				GameObject gemItem = PoolManager.instrance.GetResource("UI_GemItem", uiTable.transform, LayerMask.NameToLayer("UI"));
				MossaicItem item = gemItem.GetComponent<MossaicItem>();
				item.SetInfo(UIManager.instance.m_bagItemTypeDic[type][i],false,this);
				gemItem.name = i.ToString();
				itemList.Add(item);
				item = null;
				gemItem = null;
			}
			else
			{
				itemList[currCount].gameObject.SetActive(true);
				itemList[currCount].SetInfo(UIManager.instance.m_bagItemTypeDic[type][i],false,this);
			}
			currCount++;
		}
		for(int i = currCount; i < itemList.Count; i++)
		{
			itemList[i].gameObject.SetActive(false);
		}
		uiTable.Reposition();
	}
	
	private void ClosePanel(GameObject obj)
	{
		
		// Sends the whole working hole array, so every add and removal made in the panel is
		// submitted in one request on close.
		TcpSend.ReqStoneInlay(UIManager.instance.selectEquipInfo.uId, currMosaic);
		this.gameObject.SetActive(false);
		if(GuideManager.instance.pathIndex == 4 && GuideManager.instance.stepIndex == 5)				//打孔界面
		{
			GuideManager.instance.CloseTipObj();
		}
	}
	
	private void ShowTips(GameObject obj)
	{
		if(UIManager.instance.selectEquipInfo != null)
		{
			// The clicked Bg's parent is a hole object named by its index.
			int index = int.Parse(obj.transform.parent.name);
			// An open hole shows text 1242; a locked one shows text 1243 formatted with the
			// strengthen level it needs.
			if(UIManager.instance.selectEquipInfo.strengthenLv >= openLvList[index])
			{
				UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1242));
			}
			else
			{
				UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1243),openLvList[index]));
			}

		}
	}

	private void RefreshStone(params object[] args)
	{
		// Flags the table to reposition its rows again.
		uiTable.repositionNow = true;
	}
}
