/*
 * Fills one reward slot in a settlement. Five fixed item ids (10000 to 50000) show currency
 * sprites from the common atlas and disable the icon's collider. Rewards of type 1 are looked up
 * in the item table and may show a hero overlay or a level label. Every other reward is drawn as
 * equipment. The HeroIcon and Level children are optional and are checked for null before each
 * use.
 */
using UnityEngine;

public class BattleSettlementItem : ItemBase {

	UILabel m_numLab;
	UISprite m_quality;

	//get
	UISprite m_heroIcon = null;
	UILabel m_levelLab = null;

    void Awake()
    {
		DoAwake();
        m_numLab = transform.FindChild("Num").GetComponent<UILabel>();
		m_quality = transform.FindChild("Quality").GetComponent<UISprite> ();
		Transform heroIcon = transform.FindChild("HeroIcon");
		if(null!=heroIcon){
			m_heroIcon = heroIcon.GetComponent<UISprite>();
		}
        Transform level = transform.FindChild("Level");
        if(null!= level){
            m_levelLab = level.GetComponent<UILabel>();
        }
    }
    
    public void SetInfo(Reward reward)
    {
		// The item id is a first sprite name, and each branch below replaces it.
		m_icon.spriteName	= reward.itemId.ToString();
        m_numLab.text = reward.num.ToString();
        m_showId = reward.itemId;
		SetShowNum(reward.num);
		if(null!=m_heroIcon){
			m_heroIcon.enabled = false;
		}
        if (null != m_levelLab)
        {
            m_levelLab.enabled = false;
        }

		// The fixed ids are checked before reward.type, so they win whatever the type is.
		if(reward.itemId == 10000){
			//金币
			m_icon.GetComponent<BoxCollider>().enabled = false;
			m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			m_icon.spriteName = "common_gold2";
			m_icon.spriteName = "common_gold2";
			m_quality.spriteName = "quality2";
		}else if(reward.itemId == 20000){
			//钻石
			m_icon.GetComponent<BoxCollider>().enabled = false;
			m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			m_icon.spriteName = "common_diamond2";
			m_icon.spriteName = "common_diamond2";
			m_quality.spriteName = "quality2";
		}else if(reward.itemId == 30000){
			//荣耀
			m_icon.GetComponent<BoxCollider>().enabled = false;
			m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			m_icon.spriteName = "common_honor2";
			m_icon.spriteName = "common_honor2";
			m_quality.spriteName = "quality2";
		}else if(reward.itemId == 40000){
			//魔石
			m_icon.GetComponent<BoxCollider>().enabled = false;
			m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			m_icon.spriteName = "common_moshi";
			m_icon.spriteName = "common_moshi";
			m_quality.spriteName = "quality2";
		}else if(reward.itemId == 50000){
			//经验
			m_icon.GetComponent<BoxCollider>().enabled = false;
			m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
			m_icon.spriteName = "common_exp";
			m_icon.spriteName = "common_exp";
			m_quality.spriteName = "quality2";
		}else if(reward.type ==1){
			m_icon.GetComponent<BoxCollider>().enabled = true;
			T_base_item_Template baseItem = XMLManager.GetBaseItemSDTplt (reward.itemId);
			m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
			m_icon.spriteName	= baseItem.pic_id;
			m_quality.spriteName = "quality"+baseItem.quality;
			// Page type 7 shows a hero overlay named from effect_num plus "_h". Page type 6 shows
			// the id modulo 100 as the level; for example, id 3405 shows "lv 5".
			if(baseItem.page_type==7 && null!=m_heroIcon){
				//英雄碎片
				m_heroIcon.enabled = true;
				m_heroIcon.spriteName = baseItem.effect_num+"_h";
			}else if(baseItem.page_type==6 && null!=m_levelLab){
				//经验丹
				m_levelLab.enabled = true;
				m_levelLab.text = "lv "+baseItem.id%100;
			}
            if (null != m_levelLab)
            {
                int zhanshiInit = GlobelManager.ZHANSHI_INIT_ID;
                int fashiInit = GlobelManager.FASHI_INIT_ID;
                int maxNum = GlobelManager.MAX_ID_NUM;
                // The ranges are half-open, from the start id up to start plus MAX_ID_NUM. For
                // example, with a start of 1000, id 1002 shows "lv 3" in yellow. These checks run
                // after the page-type branch and can replace its text.
                if (zhanshiInit <= baseItem.id && baseItem.id < zhanshiInit + maxNum)
                {
                    m_levelLab.enabled = true;
                    m_levelLab.text = "lv " + (baseItem.id - zhanshiInit + 1);
                    m_levelLab.color = new Color(224.0f/255.0f, 224.0f/255.0f, 2.0f/255.0f);
                }
                if (fashiInit <= baseItem.id && baseItem.id < fashiInit + maxNum)
                {
                    m_levelLab.enabled = true;
                    m_levelLab.text = "lv " + (baseItem.id - fashiInit + 1);
                    m_levelLab.color = new Color(224.0f / 255.0f, 224.0f / 255.0f, 2.0f / 255.0f);
                }
				// This range includes both ends, and the label text is built from template 5405
				// with the item quality.
				if( GlobelManager.TEAM_MAP_INIT_ID <= baseItem.id && baseItem.id <= GlobelManager.TEAM_MAP_END_ID)
				{
					m_levelLab.enabled = true;
					ComTool.SetReplaceLabel(m_levelLab, 5405, new object[]{baseItem.quality});
				}
            }
		}else{
			//装备碎片
			m_icon.GetComponent<BoxCollider>().enabled = true;
			T_base_equip_Template baseEquip = XMLManager.GetBaseEquipDSTplt(reward.itemId);
			m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
			m_icon.spriteName	= baseEquip.pic;
			// Equipment of type 7 uses the s_quality frame prefix instead of quality.
			if(baseEquip.type==7){
				//神器
				m_quality.spriteName = "s_quality"+baseEquip.quality;
			}else{
				//普通装备
				m_quality.spriteName = "quality"+baseEquip.quality;
			}
		}

    }


}
