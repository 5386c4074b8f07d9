/*
 * Detail panel for a plain bag item that sets up its Sell/Compound and Use buttons and a
 * use-quantity selector. Init (run from OnEnable) finds the widgets once. DoShow then loads the
 * item template and owner's data, and HideUseBtn lays out the buttons from that template, so
 * DoShow must come first. The slider and the Add/Reduce buttons keep m_num within 1..m_maxNum
 * through SetMultItemData, which also works out the gem exchange cost. Use dispatches on the
 * item's use_type to server requests or other panels. Sell either opens gem compounding or raises
 * the sell event; both buttons are gated by canSynth and canSpawn.
 */
using System;
using UnityEngine;

public class BagGeneral : MonoBehaviour 
{
	private UILabel m_ItemIntroduce;
	private UILabel m_ItemPrice;
	private UIButton m_ItemSellBtn;
	private UILabel m_ItemSellLab;
	private UIButton m_ItemUseBtn;
	private UILabel m_ItemUseLab;
    private BagItemInfo m_info;
	private T_base_stone_Template tempStone;
	private GameObject m_GlodIcon;
	
	/// <summary>
	/// Paired positions for the two layouts: without the quantity selector (old) and with it (new).
	/// </summary>
	private Vector3 m_oldSellPos = new Vector3(-708, -414, 0);
	private Vector3 m_newSellPos = new Vector3(-576, -414, 0);
	private Vector3 m_priceOlsPos = new Vector3(-680, -258, 0);
	private Vector3 m_priceNewPos = new Vector3(-680, -154, 0);
	private Vector3 m_GoldOldPos = new Vector3(-700, -255, 0);
	private Vector3 m_GoldNewPos = new Vector3(-700, -155, 0);
	
	public T_base_item_Template itemBase;
	private GameObject m_UseBoxFun;
	private GameObject m_compundRedPoint;
	
	private UISlider m_slider;
	private UILabel m_useNum;
	private UILabel m_useCost;
	private UILabel m_attName;
	private UILabel m_attNum;
	
	private int m_num;
    public int m_gemState = 0;//0表示是宝石合成 1兑换
	
	private bool isPreciousStone;
	/// <summary>
	/// canSynth gates the Sell/Compound button and canSpawn gates the Use button; HideUseBtn resets
	/// both to true on each call.
	/// </summary>
	private bool canSynth = true;
	private bool canSpawn = true;
	
	/// <summary>
	/// Read from config on the first enable; 0 means not loaded yet.
	/// </summary>
	int GemSynthesisOpenLv = 0;
	
	private bool isInit;
	
	/// <summary>
	/// DoShow overwrites this default with the owned count, and AddAndReduce may lower it for
	/// use_fun 9 items.
	/// </summary>
	private int m_maxNum = 30;//使用道具最大值
	
	void OnEnable()
	{
		if(!isInit)
		{
			Init();
		}
		if(GemSynthesisOpenLv == 0)
		{
			GemSynthesisOpenLv = XMLManager.GetBaseConfigDSTplt("GemSynthesisOpenLv").config_value[0];
		}
	}
	
	public void Init()
	{
		if(isInit)
		{
			return;
		}
		// The flag makes the lookups and listener wiring run once, whether Init is called directly
		// or from OnEnable.
		isInit = true;
		m_ItemIntroduce = transform.FindChild("Introduce").GetComponent<UILabel>();
		m_ItemPrice = transform.FindChild("Price").GetComponent<UILabel>();
		m_ItemSellBtn = transform.FindChild("Sell").GetComponent<UIButton>();
		m_ItemSellLab = m_ItemSellBtn.transform.FindChild("Label").GetComponent<UILabel>();
		m_ItemUseBtn = transform.FindChild("Use").GetComponent<UIButton>();
		m_compundRedPoint = transform.FindChild("Sell/RedPoint").gameObject;
		m_ItemUseLab = m_ItemUseBtn.transform.FindChild("Label").GetComponent<UILabel>();
		
		m_GlodIcon = transform.FindChild("Icon").gameObject;
		m_UseBoxFun = transform.FindChild("UseFun").gameObject;
		m_slider = transform.FindChild("UseFun/Slider").GetComponent<UISlider>();
		m_useNum = transform.FindChild("UseFun/UseNum").GetComponent<UILabel>();
		m_useCost = transform.FindChild("UseFun/inlayNum").GetComponent<UILabel>();
		m_attName = transform.FindChild("Att/Label").GetComponent<UILabel>();
		m_attNum = transform.FindChild("Att").GetComponent<UILabel>();
		
		UIEventListener.Get(m_ItemSellBtn.gameObject).onClick = Sell;
		UIEventListener.Get(m_ItemUseBtn.gameObject).onClick = Use;
		EventDelegate.Add(m_slider.onChange, SetNum);
		UIEventListener.Get(transform.FindChild("UseFun/Add").gameObject).onClick = AddAndReduce;
		UIEventListener.Get(transform.FindChild("UseFun/Reduce").gameObject).onClick = AddAndReduce;
	}

    public void HideUseBtn(bool isHide)
    {
		//重置数据
		m_UseBoxFun.gameObject.SetActive(false);
		m_GlodIcon.transform.localPosition = m_GoldOldPos;
		m_ItemPrice.transform.localPosition = m_priceOlsPos;
		canSynth = true;
		canSpawn = true;
		
        if (isHide)
        {
            m_ItemUseBtn.gameObject.SetActive(false);
            m_ItemSellBtn.transform.localPosition = m_newSellPos;
			m_ItemPrice.gameObject.SetActive(true);
			m_GlodIcon.gameObject.SetActive(true);
			m_attNum.gameObject.SetActive(false);
        }
        else
        {
            // Items with use_type 6 get a blue Use button, all others a yellow one.
            if( itemBase.use_type == 6)
            {
                m_ItemUseBtn.normalSprite = "common_blue_btn";
            }
            else
            {
                 m_ItemUseBtn.normalSprite = "common_yellow_btn";
            }
            m_ItemUseBtn.gameObject.SetActive(true);
            m_ItemSellBtn.transform.localPosition = m_oldSellPos;
			m_useCost.color = new Color(0.086f,0.632f,0.961f);
			// Layout beyond the button swap only happens for ids present in the item table.
			if(XMLManager.baseItemDS.HasTemplate(m_info.id))
			{
				// use_fun 8 (gem exchange) hides the sell price and gold icon.
				m_ItemPrice.gameObject.SetActive(itemBase.use_fun == 8?false:true);
				m_GlodIcon.gameObject.SetActive(itemBase.use_fun == 8?false:true);
				if(itemBase.use_fun>0)
				{
					// Only these use types show the quantity selector, which SetMultItemData(1)
					// resets to one.
					if(itemBase.use_type == 0	//	直接使用
					|| itemBase.use_type == 8 	//	批量使用
					|| itemBase.use_type == 6)	//	兑换
					{
						m_UseBoxFun.gameObject.SetActive(true);
						m_GlodIcon.transform.localPosition = m_GoldNewPos;
						m_ItemPrice.transform.localPosition = m_priceNewPos;
						SetMultItemData(1);
					
						m_useCost.gameObject.SetActive(itemBase.use_fun == 8?true:false);
						m_attNum.gameObject.SetActive(itemBase.use_fun == 8?true:false);
						if(itemBase.use_fun == 8)//宝石兑换
						{
							T_base_stone_Template stoneTemp = XMLManager.GetBaseStone(m_info.id);
							T_base_stone_synthesis_Template data = XMLManager.GetStoneSynthsis(stoneTemp.level);
							m_useCost.text = XMLManager.GetStoneSynthsis(stoneTemp.level).swapStoneCost.ToString();
							m_attNum.text = stoneTemp.attributevalue.ToString();
							m_attName.text = SetAttName(stoneTemp.attributename);
							T_base_stone_synthesis_Template stoneSynth=XMLManager.GetStoneSynthsis(stoneTemp.level);
							// Compounding is blocked when fewer stones are owned than the
							// synthesis needs, when there is no next level (nextId 0), or when the
							// player is below the configured open level.
							if(m_info.num < stoneSynth.num || stoneTemp.nextId == 0 || GameManager.uInfo.level<GemSynthesisOpenLv)
							{
								canSynth=false;
								m_ItemSellBtn.enabled=false;
								m_compundRedPoint.SetActive(false);
							}
							// The single-unit exchange cost is checked against gold here;
							// SetMultItemData(1) above has already priced one unit.
							if(data.swapStoneCost>GameManager.uInfo.gold)
							{
								canSpawn=false;
								m_ItemUseBtn.enabled=false;
								m_useCost.color=Color.red;
							}else
							{
								m_useCost.color=Color.white;
							}
						}
						else
						{
							m_attName.text = XMLManager.GetContentDSTplt(310);
						}
						// On this path, the tint and red-point lines at the end are not run; the
						// button enabled states are set directly above.
						return;
					}
				}
				m_attNum.gameObject.SetActive(false);
			}
        }
		m_ItemSellBtn.GetComponent<UISprite>().color = canSynth ? Color.white : Color.black;
		m_ItemSellBtn.enabled = canSynth ? true : false;
        // The red point shows only for use_type 6 items that can still be compounded.
        m_compundRedPoint.SetActive(canSynth && itemBase.use_type == 6);
		m_ItemUseBtn.GetComponent<UISprite>().color = canSpawn ? Color.white : Color.black;
		m_ItemUseBtn.enabled = canSpawn ? true : false;
    }

    public void DoShow(BagItemInfo info)
    {
		m_info = info;
		itemBase = XMLManager.GetBaseItemSDTplt(m_info.id);
        m_ItemIntroduce.text = itemBase.description;
		m_ItemPrice.text = itemBase.price.ToString();
		
		// Bag type 6 marks a gem, which also loads the stone template used for the red point and
		// costs.
		isPreciousStone = info.type == 6 ? true :false;
		if(isPreciousStone)
		{
			tempStone = XMLManager.GetBaseStone(m_info.id);
		}
		int text_id=0;
		text_id = isPreciousStone?1276:307;
		m_ItemSellLab.text = XMLManager.GetContentDSTplt(text_id);
		text_id = isPreciousStone?1239:308;
		m_ItemUseLab.text = XMLManager.GetContentDSTplt(text_id);
		// The owned count becomes the upper bound for the Add button and the slider.
		m_maxNum = GameManager.instrance.GetItemNum(itemBase.id);
		
		// The compound red point needs use_type 6, at least two owned, and a stone level below 10.
		m_compundRedPoint.SetActive(itemBase.use_type == 6 && info.num >= 2 && tempStone.level< 10);
    }

    private void Use(GameObject obj)
    {
		// Every use starts with gem state 0; only the confirmed gem exchange below sets it to 1.
		UIManager.instance.m_lastPanel.GetComponent<BagView>().m_gemState = 0;
        BagJumpType use_type = (BagJumpType)itemBase.use_type;
        switch(use_type)
        {
			case BagJumpType.BagToNone: // 直接使用
			// use_fun 3 items are refused once the player reaches the configured max level.
			if(itemBase.use_fun == 3)
			{
				int max_level = XMLManager.GetBaseConfigDSTplt("maxLevel").config_value[0];
				if(GameManager.uInfo.level >= max_level)
				{
		            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1135), itemBase.effect_num));
					return ;
				}
			}
            // Sends the instance uid with the quantity from the selector.
            TcpSend.RequestUseItem(m_info.uId, m_num);

                // The analytics label is a content text followed by the item's name, when the item
                // table has the id.
                string useStr1 = XMLManager.GetContentDSTplt(6220);
                if (XMLManager.baseItemDS.DataSet.ContainsKey(m_info.id))
                {
                    useStr1 += XMLManager.GetBaseItemSDTplt(m_info.id).name;
                }
                TalkingDataManager.instance.Use(useStr1, m_num, m_info.id);
            break;

			case BagJumpType.BagToBreak: // 卡牌界面
				UIManager.instance.SetState(UIState.UI_ArmyDetailPanel, false);
            break;
			
			case BagJumpType.BagToHeroUpStar: // 武将升星
                if (GameManager.heroDic.Count > 0)
                {
				    TcpSend.ReqPlayerSkillPointMsg(1);
                }
                else
                {
                  UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(715));
                }
            break;
			
			case BagJumpType.BagToAdvance: // 武将进阶 技能
			case BagJumpType.BagToHeroSkill: 
				// uicontroller 根据 selectId 跳到指定 卡牌 id
				UIManager.instance.selectId = itemBase.effect_num;
				TcpSend.ReqPlayerSkillPointMsg(1);
            break;

			case BagJumpType.AddHeroExperience:  // 武将经验
                if (GameManager.heroDic.Count > 0)
                {
                    UIManager.instance.heroDetailRightPanelShowType = 1; //因为在武将详情界面红点检测改变了显示状态
                    TcpSend.ReqPlayerSkillPointMsg(1);
                }
                else
                {
                  UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(715));
                }
			break;
			
			case BagJumpType.BagToPower: // 结晶 成兵
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagChangeMsgShow), new object[] { BagItemShowType.BagShowUse });
            break;

            case BagJumpType.BagChangeStone://宝石兑换
				// The level threshold 22 is fixed in code and also passed into the message.
				if(GameManager.uInfo.level < 22)
				{
					UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(439),22));
					return;
				}
				// The gold check parses the cost label that SetMultItemData filled with cost ×
				// quantity.
				if(GameManager.uInfo.gold < int.Parse(m_useCost.text))
				{
					UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(707),()=>{
						UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
					});
				}
				else
				{
					// The two-button tip is created once from the pool and reused by later calls.
					if (UIManager.showTip == null)
					    UIManager.showTip = PoolManager.instrance.GetResource("UI_TipTwoBtn", GuideManager.instance.transform, LayerMask.NameToLayer("UI"));
					
					string tip = XMLManager.GetContentDSTplt(690);
					UIManager.showTip.GetComponent<TwoButtonTip>().SetShowData(tip,
						()=>{
                            // The gem state is set only when the player confirms, just before the
                            // swap request with the chosen quantity.
                            UIManager.instance.m_lastPanel.GetComponent<BagView>().m_gemState = 1;
							TcpSend.ReqStoneSwap(m_info.id,m_num);
						});
				}
			break;
            case BagJumpType.Box:
            // When effect_num is an item id, at least m_num of that item must be owned before the
            // box use is sent.
            if (XMLManager.baseItemDS.HasTemplate(itemBase.effect_num))
            {
                int havenum=GameManager.instrance.GetItemNum(itemBase.effect_num);
                if (havenum < m_num)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1216));
                    return;
                }
            }
                TcpSend.RequestUseItem(m_info.uId, m_num);

                string useStr2 = XMLManager.GetContentDSTplt(6221);
                if (XMLManager.baseItemDS.DataSet.ContainsKey(m_info.id))
                {
                    useStr2 += XMLManager.GetBaseItemSDTplt(m_info.id).name;
                }
                TalkingDataManager.instance.Use(useStr2, m_num, m_info.id);
            break;
            case BagJumpType.HangupDoubleItem:
                string isCanOpenAutoOutput = "openAutoOutput";
                // The hang-up request is sent only when the named guide check passes; otherwise
                // nothing happens.
                if (UITool.CheckGuideIsOpen(isCanOpenAutoOutput))
                {
                    UIManager.instance.m_gemHangUpReqType = ActivityRequestType.Hall;
                    TcpSend.ReqGameHangUpShow(true);
                }
            break;
            case BagJumpType.TeamInstance:
                {
                    // The required level comes from config and is shown in the refusal text.
                    int need_lv = XMLManager.GetBaseConfigDSTplt("TeamOpenLv").config_value[0];
                    if (GameManager.uInfo.level < need_lv)
                    {
                        UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(904), need_lv));
                    }
                    else
                    {
                        //发送组队请求
                        TcpSend.ReqTeamRoomEnter();
                    }
                }
            break;
        }
    }

    private void Sell(GameObject obj)
    {
		if(isPreciousStone)
		{
			// A gem that cannot be compounded shows a level message only when the level is the
			// blocker; otherwise the click does nothing.
			if(canSynth)
			{	//   进入宝石合成
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagChangeMsgShow), new object[] { BagItemShowType.StoneCompound });
			}
			else if(GameManager.uInfo.level < GemSynthesisOpenLv)
			{
				UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(6033),GemSynthesisOpenLv));
			}
		}
		else
		{
			NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagChangeMsgShow), new object[] { BagItemShowType.BagShowSell });
		}
    }
    
    public void Reset(int type)
    {
		// The type argument is ignored; the quantity always goes back to 1.
		SetMultItemData(1);
	}
	
	private void SetMultItemData(int num)
	{
		m_num = num;
		if(!isPreciousStone)
		{
			// The slider position is quantity over owned count; for example, 3 of 12 gives 0.25.
			m_slider.value = (float)m_num/(float)m_info.num;
		}
		else
		{
			m_slider.value = (float)m_num/(float)m_info.num;
		}
		m_useNum.text = m_num.ToString();
		
		if(isPreciousStone)
		{
			T_base_stone_Template stoneTemp = XMLManager.GetBaseStone(m_info.id);
			T_base_stone_synthesis_Template data = XMLManager.GetStoneSynthsis(stoneTemp.level);
			// Total cost is unit cost × quantity; for example, 100 × 3 = 300. It is compared with
			// gold to enable Use and colour the cost.
			bool flag = data.swapStoneCost*m_num>GameManager.uInfo.gold?false:true;
			canSpawn=flag;		
			m_ItemUseBtn.enabled = flag;
			m_useCost.color=flag?new Color(0.086f,0.632f,0.961f):Color.red;
			m_useCost.text = (data.swapStoneCost*m_num).ToString();
		}
	}
	
	private void SetNum()
	{
		// The slider's low end maps to a quantity of 1; with 4 owned, any value below 0.25 snaps
		// to 0.25.
		if(m_slider.value < 1f / m_info.num)
		{
			m_slider.value = 1f / m_info.num;
			m_useNum.text = "1";
			m_num = 1;
			return ;
		}
		// Rounds to the nearest count; for example, 0.6 × 4 = 2.4 gives 2.
		m_num = Mathf.RoundToInt(m_slider.value * m_info.num);
        // For use_fun 9, the quantity cannot exceed the owned count of the effect_num item, and it
        // is raised back to 1 if that count is 0.
        if (itemBase.use_fun == 9 && XMLManager.baseItemDS.HasTemplate(itemBase.effect_num))
        {
            int havenum=GameManager.instrance.GetItemNum(itemBase.effect_num);
            if (m_num > havenum)
            {
                m_num=havenum;
            }
            if (m_num == 0)
            {
                m_num=1;
            }
        }
    	// Gems skip this cap, so their slider can reach the full owned count.
    	if(m_num>m_maxNum && !isPreciousStone)
		{
			m_num = m_maxNum;
		}
		// Rewriting the slider from the integer quantity snaps it onto whole steps.
		SetMultItemData(m_num);
	}
	
	private void AddAndReduce(GameObject obj)
	{
        if (itemBase.use_fun == 9 && XMLManager.baseItemDS.HasTemplate(itemBase.effect_num))
        {
            // For use_fun 9, the upper bound is the smaller of the two owned counts.
            m_maxNum = Mathf.Min(GameManager.instrance.GetItemNum(itemBase.effect_num), GameManager.instrance.GetItemNum(itemBase.id));
        }
		// The buttons are told apart by GameObject name; any name other than "Add" decreases the
		// quantity, down to 1.
		if(obj.name == "Add")
		{
			if(m_num < m_maxNum)
			{
				m_num++;
				SetMultItemData(m_num);
			}
		}
		else
		{
			if(m_num > 1)
			{
				m_num--;
				SetMultItemData(m_num);
			}
		}
	}
	
	private string SetAttName(string name)
	{
		string result = string.Empty;
		// Maps a stone's attribute key to its display name. The first six names come from the
		// content table and the last three are fixed strings; an unknown key returns an empty
		// string.
		switch (name)
		{
			case "apHp":
				result = XMLManager.GetContentDSTplt(1148);
				break;
			case "apAttact":
				result = XMLManager.GetContentDSTplt(1149);
				break;
			case "apDef":
				result = XMLManager.GetContentDSTplt(1150);
				break;
			case "apCritical":
				result = XMLManager.GetContentDSTplt(1151);
				break;
			case "apDodge":
				result = XMLManager.GetContentDSTplt(1152);
				break;
			case "apParry":
				result = XMLManager.GetContentDSTplt(1153);
				break;
			case "apArp":
				result = "护甲穿透";
				break;
			case "apAttackSpeed":
				result = "攻击速度";
				break;
			case "apReflectHurt":
				result = "伤害反弹";
				break;
		}
		return result;
	}
}
