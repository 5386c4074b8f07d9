/*
 * Fills one pooled reward cell from either an arena reward item or a server reward message. It
 * picks the frame sprite, the icon atlas and sprite, and the count label, plus an optional hero
 * portrait, level label or VIP digit sprites. Awake caches the child widgets once. Each Init then
 * hides every optional overlay and switches on the reward type, so only the overlay for the
 * current reward is turned back on. The arena overload also records the item name and recycle
 * ticket, which GetItemName and GetTicket hand back later.
 */
using UnityEngine;
using selvavel.proto.message;

public class RewardItemScript : ItemBase
{
    /// <summary>
    /// Frame sprite from the Quality child. Its name is built as "quality" or "s_quality" followed
    /// by the template's quality number.
    /// </summary>
    UISprite m_kuang;
	UILabel m_numLab;
	UISprite m_heroIcon;
	UILabel m_levelLab;
	/// <summary>
	/// The rewardDesc child, activated only when Init is called with isExtra set to true.
	/// </summary>
	Transform m_extra;
	/// <summary>
	/// Assigned only by the arena Init for Item and Equip rewards. Other reward types leave it as
	/// the last such Init set it.
	/// </summary>
	string m_ItemName = "";
	/// <summary>
	/// Follows the same rule as m_ItemName: it is 0 until an arena Init for an Item or Equip reward
	/// assigns it.
	/// </summary>
	private int m_Ticket = 0;		//兑换卷
	UISprite m_VipOne;
	UISprite m_VipTwo;
	UISprite m_VipThree;

	void Awake () {

        DoAwake();
		// Quality and Num are dereferenced without a check, so the prefab must contain both.
		// HeroIcon, Level and the three VIP children may be missing, and every use of those fields
		// is null-checked.
		m_kuang = transform.FindChild ("Quality").GetComponent<UISprite>();
		m_numLab = transform.FindChild ("Num").GetComponent<UILabel>();
		m_extra = transform.FindChild ("rewardDesc");

		// One local is reused for each optional lookup. A missing child leaves its field null.
		Transform heroTsm = transform.FindChild ("HeroIcon");
		if (null != heroTsm) {
			m_heroIcon = heroTsm.GetComponent<UISprite>();
		}
		heroTsm = transform.FindChild ("Level");
		if (null != heroTsm) {
			m_levelLab = heroTsm.GetComponent<UILabel>();
		}
        heroTsm = transform.FindChild("vipOne");
        if (null != heroTsm)
        {
            m_VipOne = heroTsm.GetComponent<UISprite>();
        }
        heroTsm = transform.FindChild("vipTwo");
        if (null != heroTsm)
        {
            m_VipTwo = heroTsm.GetComponent<UISprite>();
        }
        heroTsm = transform.FindChild("vipThree");
        if (null != heroTsm)
        {
            m_VipThree = heroTsm.GetComponent<UISprite>();
        }
	}

    /******************************************** trial_fight竞技场rewardMsg ********************************************/

	public void Init(ArenRewardItem m_arenRwardItem,bool isExtra=false)
    {

        // The id and count go to the base members first. The overlays are then reset, and the
        // switch chooses the atlas, frame and icon.
        m_showId = m_arenRwardItem.id;


        SetShowNum(m_arenRwardItem.itemNum);

		
		// A count of zero disables the label component. Any other count is written as text.
		if(null!=m_numLab)
		{
            if (m_arenRwardItem.itemNum == 0)
            {
				m_numLab.enabled = false;
            }
            else
            { 
				m_numLab.enabled = true;
				m_numLab.text = m_arenRwardItem.itemNum.ToString();
            }


		}
        RewardType type = m_arenRwardItem.type;



		// Hide every overlay before the switch, so a cell reused from the pool does not keep the
		// previous reward's portrait, level or digits.
		if(null!=m_heroIcon)
		{
			m_heroIcon.enabled = false;
		}
		if(null!=m_levelLab)
		{
			m_levelLab.enabled = false;
		}
		if(null!=m_extra)
		{
			m_extra.gameObject.SetActive(isExtra);
		}
		// This reactivates the label's GameObject, which an earlier VIP reward may have turned
		// off. A zero count still stays hidden through the enabled flag set above.
		m_numLab.gameObject.SetActive(true);
		if(null!=m_VipOne) m_VipOne.gameObject.SetActive(false);
		if(null!=m_VipTwo) m_VipTwo.gameObject.SetActive(false);
		if(null!=m_VipThree) m_VipThree.gameObject.SetActive(false);


		// None is handled like Item. A type with no case leaves the atlas, frame and icon as the
		// previous Init left them.
		switch (type)
        {
            case RewardType.None:
            case RewardType.Item:

                if (!XMLManager.baseItemDS.HasTemplate(m_showId))
                {
                    Debug.Log("sss");
                }
				// The item template supplies the frame, icon, name and ticket. For example,
				// quality 3 gives the frame sprite "quality3".
				T_base_item_Template tagItem = XMLManager.GetBaseItemSDTplt(m_showId);
				m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
				m_kuang.spriteName = "quality"+tagItem.quality;
				m_icon.spriteName = tagItem.pic_id;
                m_ItemName = tagItem.name;
                m_Ticket = tagItem.recycle_ticket;
                // page_type 7 shows the portrait named effect_num plus "_h", so effect_num 102
                // gives "102_h". page_type 6 shows the last two digits of the id, so id 30412
                // shows "lv 12".
                if (tagItem.page_type == 7 && null != m_heroIcon)
                {
					m_heroIcon.enabled = true;
                    m_heroIcon.spriteName = tagItem.effect_num + "_h";

                }else if(tagItem.page_type == 6 && null != m_levelLab){
					m_levelLab.enabled = true;
					m_levelLab.text = "lv "+(tagItem.id%100);
				}
				// These range checks run after the page_type branch. When the id also falls in one
				// of these ranges, they overwrite that branch's level text.
				int zhanshiId = GlobelManager.ZHANSHI_INIT_ID;
				int fashiId = GlobelManager.FASHI_INIT_ID;
				int maxId = GlobelManager.MAX_ID_NUM;

				// Ids in [init, init + MAX_ID_NUM) get a 1-based level. For example, with an init
				// id of 5000, id 5002 shows "lv 3". As in the page_type branch, m_levelLab is
				// null-checked here.
				if (null != m_levelLab && zhanshiId <= tagItem.id && tagItem.id<zhanshiId+maxId) {
					m_levelLab.enabled = true;
					m_levelLab.text = "lv "+(tagItem.id - zhanshiId + 1);
				}else if(null != m_levelLab && fashiId <= tagItem.id && tagItem.id<fashiId+maxId){
					m_levelLab.enabled = true;
					m_levelLab.text = "lv "+(tagItem.id - fashiId + 1);

				}

				// Unlike the two half-open ranges above, this range includes its end id. A match
				// hands the level label to ComTool.SetReplaceLabel with 5405 and the template
				// quality, replacing any level text set above.
				if (null != m_levelLab && GlobelManager.TEAM_MAP_INIT_ID <= tagItem.id && tagItem.id <= GlobelManager.TEAM_MAP_END_ID) {
					m_levelLab.enabled = true;
					//比如 橙色章节

					ComTool.SetReplaceLabel(m_levelLab,5405,tagItem.quality);

				}
                break;
            case RewardType.Equip:
                // An id missing from the equip table but present in the god-equip table is
                // redirected to that entry's equip_type. The template lookup below uses the mapped
                // id, while m_showId keeps the original.
                int itemid = m_showId;

                //神器附加
                if (!XMLManager.baseEquipDS.HasTemplate(itemid) && XMLManager.baseGodequip.HasTemplate(itemid))
                {

                    itemid = XMLManager.GetGodequip (m_showId).equip_type;
                }


                T_base_equip_Template tagEquip = XMLManager.GetBaseEquipDSTplt(itemid);
                m_ItemName = tagEquip.name;
                m_Ticket = tagEquip.recycle_ticket;
				m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                // Equip type 7 uses the "s_quality" frame set. For example, quality 5 gives
                // "s_quality5" for type 7 and "quality5" for any other type.
                if (tagEquip.type == 7)
                {
                    m_kuang.spriteName = "s_quality" + tagEquip.quality;
                }
                else {
                    m_kuang.spriteName = "quality" + tagEquip.quality;
                }
                m_icon.spriteName = tagEquip.pic;

                break;
            // The remaining types use fixed sprites from Atlas_Common. The frame is quality4 for
            // Essence and Vip and quality2 for the rest. None of these cases touches m_ItemName or
            // m_Ticket.
            case RewardType.Honor:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"]; ;
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_honor2";
                break;
            case RewardType.Gold:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_gold2";
                break;
            case RewardType.Diamond:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_diamond2";
                break;
            case RewardType.MagicStone:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_moshi";
                break;
            case RewardType.Essence:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality4";
                m_icon.spriteName = "common_jinghua";
                break;
            case RewardType.Vitality:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_vitality";
                break;
            case RewardType.SoulMark:
                {
                    m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                    m_kuang.spriteName = "quality2";
                    m_icon.spriteName = "common_soulmark";
                    break;
                }
            case RewardType.Vip:
                {
                    m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                    m_kuang.spriteName = "quality4";
                    m_icon.spriteName = "common_vip_icon";
                    // VIP shows the level as digit sprites instead of the number label. One digit
                    // uses vipThree; two digits split into tens and units, so 12 gives "1" and
                    // "2". These sprites are turned off in the reset above, so a reused cell
                    // does not keep them.
                    m_numLab.gameObject.SetActive(false);
                    if (m_arenRwardItem.itemNum < 10)
                    {
                        if (null != m_VipThree)
                        {
                            m_VipThree.gameObject.SetActive(true);
                            m_VipThree.spriteName = m_arenRwardItem.itemNum.ToString();
                        }

                    }
                    else if (null != m_VipOne && null != m_VipTwo)
                    {
                        m_VipOne.gameObject.SetActive(true);
                        m_VipTwo.gameObject.SetActive(true);
                        m_VipOne.spriteName = (m_arenRwardItem.itemNum / 10).ToString();
                        m_VipTwo.spriteName = (m_arenRwardItem.itemNum % 10).ToString();

                    }

                    break;

                }
			case RewardType.Energy:
				{
					m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
					m_kuang.spriteName = "quality2";
					m_icon.spriteName = "Common_Energy";
					break;
				}
        }
    }

    /******************************************** 服务端rewardMsg ********************************************/

	public void Init(RewardMsg m_arenRwardItem,bool isExtra=false)
    {
		// A server message carries only an item id and a count. The base members are set the same
		// way as in the arena overload.
		m_showId = m_arenRwardItem.itemId;

		SetShowNum(m_arenRwardItem.num);
		

		// Unlike the arena overload, a zero count is written as "0". The label's enabled flag is
		// left as it was.
		if(null!=m_numLab)
		{
			m_numLab.text = m_arenRwardItem.num.ToString();
		}
		// The type is fixed to Item, so for a RewardMsg only the Item branch of the switch below
		// runs.
		RewardType type = (RewardType)RewardType.Item;

		if(null!=m_heroIcon)
		{
			m_heroIcon.enabled = false;
		}
		if(null!=m_levelLab)
		{
			m_levelLab.enabled = false;
		}
		if(null!=m_extra)
		{
			m_extra.gameObject.SetActive(isExtra);
		}
		if(null!=m_numLab) m_numLab.gameObject.SetActive(true);
		if(null!=m_VipOne) m_VipOne.gameObject.SetActive(false);
		if(null!=m_VipTwo) m_VipTwo.gameObject.SetActive(false);
		if(null!=m_VipThree) m_VipThree.gameObject.SetActive(false);


		switch (type)
        {
            case RewardType.None:
            case RewardType.Item:


				// This is the same item logic as the arena overload, except that the name and
				// ticket are not recorded. GetItemName and GetTicket keep their earlier values.
				T_base_item_Template tagItem = XMLManager.GetBaseItemSDTplt(m_showId);
				m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
				m_kuang.spriteName = "quality"+tagItem.quality;
				m_icon.spriteName = tagItem.pic_id;
				if (tagItem.page_type == 7 && null != m_heroIcon)
                {
					m_heroIcon.enabled = true;
                    m_heroIcon.spriteName = tagItem.effect_num + "_h";

                }else if(tagItem.page_type == 6 && null != m_levelLab){
					m_levelLab.enabled = true;
					m_levelLab.text = "lv "+(tagItem.id%100);
				}
				int zhanshiId = GlobelManager.ZHANSHI_INIT_ID;
				int fashiId = GlobelManager.FASHI_INIT_ID;
				int maxId = GlobelManager.MAX_ID_NUM;

				if (null != m_levelLab && zhanshiId <= tagItem.id && tagItem.id<zhanshiId+maxId) {
					m_levelLab.enabled = true;
					m_levelLab.text = "lv "+(tagItem.id - zhanshiId + 1);
				}else if(null != m_levelLab && fashiId <= tagItem.id && tagItem.id<fashiId+maxId){
					m_levelLab.enabled = true;
					m_levelLab.text = "lv "+(tagItem.id - fashiId + 1);

				}

				if (null != m_levelLab && GlobelManager.TEAM_MAP_INIT_ID <= tagItem.id && tagItem.id <= GlobelManager.TEAM_MAP_END_ID) {
					m_levelLab.enabled = true;
					ComTool.SetReplaceLabel (m_levelLab, 5405, tagItem.quality);
				}
                  break;
            case RewardType.Equip:
				// The same god-equip redirect as the arena overload applies here.
				int itemid = m_showId;

				//神器附加
				if (!XMLManager.baseEquipDS.HasTemplate(itemid) && XMLManager.baseGodequip.HasTemplate(itemid))
				{

					itemid = XMLManager.GetGodequip (m_showId).equip_type;
				}


				T_base_equip_Template tagEquip = XMLManager.GetBaseEquipDSTplt(itemid);
				m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
				if (tagEquip.type == 7)
				{
					m_kuang.spriteName = "s_quality" + tagEquip.quality;
				}
				else
				{
					m_kuang.spriteName = "quality" + tagEquip.quality;
				}
				m_icon.spriteName = tagEquip.pic;
                break;
            case RewardType.Honor:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"]; ;
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_honor2";
                break;
            case RewardType.Gold:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_gold2";
                break;
            case RewardType.Diamond:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_diamond2";
                break;
            case RewardType.MagicStone:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_moshi";
                break;
            case RewardType.Essence:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality4";
                m_icon.spriteName = "common_jinghua";
                break;
            case RewardType.SoulMark:
				{
					m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
					m_kuang.spriteName = "quality4";
					m_icon.spriteName = "common_soulmark";
				}
                break;
        }
    }



    /// <summary>
    /// Raises Action_ShowRewardAnim with this cell's index, parsed from its GameObject name.
    /// RewardShowUI names each cell after its list position, and its DoShowNextReward uses the
    /// index to start the next cell. int.Parse throws if the name is not a number.
    /// </summary>
    void ShowNext()
    {
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowRewardAnim), int.Parse(gameObject.name));
    }

    /// <summary>
    /// Returns the name recorded by the last arena Init for an Item or Equip reward.
    /// </summary>
    public string GetItemName()
    {
        return m_ItemName;
    }

    /// <summary>
    /// Returns the recycle ticket recorded by the last arena Init for an Item or Equip reward, or 0
    /// before any such Init.
    /// </summary>
    public int GetTicket()
    {
        return m_Ticket;
    }
}
