/*
 * Shows one day's reward cell in the sign-in grid. Awake caches the child widgets by path; the
 * HeroIcon and Level children are optional and stay null when absent. DoShow fills the cell from
 * one day's reward data and a CheckInState, and picks the icon atlas and sprite from the item
 * type. ResponseCheckResult later turns the cell into its signed look once the server accepts the
 * sign-in. Awake must run before DoShow, because DoShow uses the cached widgets without checking
 * them.
 */
using UnityEngine;
/// <summary>
/// 签到item 
/// </summary>
public class CheckInItem : ItemBase 
{
    UISprite m_quality;
    UILabel m_numLab;
    GameObject m_check;
    GameObject m_selectObj;
    UILabel m_vipLab;
    public int m_checkDayId;//第几天签到

    UISprite m_heroIcon;
    UILabel m_levelLab;
    private void Awake()
    {
        DoAwake();
        m_quality = transform.FindChild("Quality").GetComponent<UISprite>();
        m_numLab = transform.FindChild("Num").GetComponent<UILabel>();
        m_check = transform.FindChild("Checked").gameObject;
        m_selectObj = transform.FindChild("Select").gameObject;
        m_vipLab = transform.FindChild("VIPDouble").GetComponent<UILabel>();

        var temp = transform.FindChild("HeroIcon");
        if (null != temp)
        {
            m_heroIcon = temp.GetComponent<UISprite>();
        }

        temp = transform.FindChild("Level");
        if (null != temp)
        {
            m_levelLab = temp.GetComponent<UILabel>();
        }
    }

    public void DoShow(int day,int id,int item_type, int quality, int num,int vip,CheckInState state)
    {
        m_showId = id;
        m_checkDayId = day;
        SetShowNum(num);
        m_quality.spriteName = "quality" + quality;
        // A count of 1 leaves the label blank, so only stacks show a number: 3 shows "3" and 1
        // shows nothing.
        m_numLab.text = num == 1 ? string.Empty : num.ToString();
        m_check.SetActive(false);
        // A vip of 0 means there is no VIP bonus, so the badge is hidden. A vip of 2 shows "V2".
        if (vip == 0)
        {
            m_vipLab.gameObject.SetActive(false);
        }
        else
        {
            m_vipLab.gameObject.SetActive(true);
            m_vipLab.text = "V" + vip;
        }
        // A signed day gets a check mark and black-tinted icon and frame. Only the unCheck state,
        // meaning the one day that can be signed now, shows the select marker. cantCheck days look
        // normal but show no marker.
        if (state == CheckInState.Check)
        {
            m_selectObj.SetActive(false);
            m_check.SetActive(true);
            m_icon.color = Color.black;
            m_quality.color = Color.black;
        }
        else
        {
            if (state == CheckInState.unCheck)
            {
                m_selectObj.SetActive(true);
            }
            else
            {
                m_selectObj.SetActive(false);
            }
            m_check.SetActive(false);
            m_icon.color = Color.white;
            m_quality.color = Color.white;
        }

        // Both overlays are hidden first, so a redrawn cell does not keep the hero icon or level
        // text from its previous reward. The item case below turns one of them back on when it
        // applies.
        if(null != m_heroIcon)
        {
            m_heroIcon.enabled = false;
        }

        if(null != m_levelLab)
        {
            m_levelLab.enabled = false;
        }

            switch (item_type)
            {
                case 1:
                        T_base_item_Template item = XMLManager.GetBaseItemSDTplt(id);
                        SetCheckItem(GameManager.AtlasDictionary[TableCommon.GetStringFromAtlasDictionary((int)AtlasNameEnum.ATLAS_ICONBASE)], item.pic_id, true);
                        if(item.page_type==(int)itemTypeEnum.SCRETEBOOK && null != m_heroIcon)
                        {
                            m_heroIcon.enabled = true;
                            m_heroIcon.spriteName = item.effect_num + "_h";
                        }
                        else if(item.page_type == (int)itemTypeEnum.EXP && null != m_levelLab)
                        {
                            m_levelLab.enabled = true;
                            // The level is the last two decimal digits of the item id: id 30105
                            // shows "lv 5".
                            m_levelLab.text = "lv " + item.id % 100;
                        }
                    break;
                case 2:
                    int _temp_equid = id;
                    // An id that is missing from the base equip table but present in the god equip
                    // table is mapped to that entry's equip_type. The base equip template then
                    // supplies the picture.
                    if (!XMLManager.baseEquipDS.HasTemplate(id) && XMLManager.baseGodequip.HasTemplate(id))
                    {
                        _temp_equid = XMLManager.GetGodequip(id).equip_type;
                    }
                    T_base_equip_Template equip = XMLManager.GetBaseEquipDSTplt(_temp_equid);
                        SetCheckItem(GameManager.AtlasDictionary[TableCommon.GetStringFromAtlasDictionary((int)AtlasNameEnum.ATLAS_EQUIP)], equip.pic, true);
                    break;
                // Type 3, like any unknown type, sets no icon, so the icon keeps whatever sprite
                // it already had.
                case 3:
                    break;
                case 4:
                    SetCheckItem(GameManager.AtlasDictionary[TableCommon.GetStringFromAtlasDictionary((int)AtlasNameEnum.ATLAS_COMMON)], "common_gold2", true);
                    break;
                case 5:
                    SetCheckItem(GameManager.AtlasDictionary[TableCommon.GetStringFromAtlasDictionary((int)AtlasNameEnum.ATLAS_COMMON)], "common_diamond2", true);
                    break;
                default:
                    break;
            }
    }

    public void ResponseCheckResult()
    {
        m_check.SetActive(true);
        m_selectObj.SetActive(false);
        m_icon.color = Color.black;
		if(null!=GuideManager.instance)
		{	
				GuideManager.instance.CloseTipObj();
		}
    }

    void SetCheckItem(UIAtlas atlas,string iconName,bool isCheck)
    {
        m_icon.atlas = atlas;
        m_icon.spriteName = iconName;
        // The collider on the icon decides whether the icon can be clicked. Every call in DoShow
        // passes true.
        m_icon.GetComponent<BoxCollider>().enabled = isCheck;
    }

}
