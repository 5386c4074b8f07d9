/*
 * Renders one gem socket in three states: locked, open but empty, or open with a stone. SetInfo
 * picks the icon, frame, lock sprite and description from the stone and item tables. GetColor
 * supplies an NGUI color prefix and SetAttName the attribute's display name. SetInfo may run
 * before Unity calls Awake, so it calls Awake itself when the fields are still empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipMosaicItem : MonoBehaviour
{
    private static Dictionary<string, int> abs = new Dictionary<string,int>()
    {
        {"apHp",0},
        {"apAttact",1},
        {"apDef",2},
        {"apCritical",3},
        {"apDodge",4},
        {"apParry",5},


    };

    private UISprite quality;
    private UISprite mLock;
    private UISprite mIcon;
    private UILabel lv;
    private UILabel des;

    void Awake()
    {
		// Already initialised by an earlier SetInfo call, so the lookups are not repeated.
		if (null != quality)
			return;
        quality = transform.FindChild("Quality").GetComponent<UISprite>();
        mLock = transform.FindChild("lock").GetComponent<UISprite>();
        mIcon = GetComponent<UISprite>();
        lv = transform.FindChild("Lv").GetComponent<UILabel>();
        des = transform.FindChild("Desp").GetComponent<UILabel>();

    }

    public void SetInfo(bool hasOpen, EquipStoneInfo stoneInfo,int openLv)
    {
		if(null == quality)
		{
			Awake();
		}

        string _des=string.Empty;
        // The lock sprite stays on unless a stone is given, and its sprite name then tells an open
        // socket from a locked one.
        mLock.enabled = true;
        if (stoneInfo != null)
        {
            T_base_stone_Template _stone = XMLManager.GetBaseStone(stoneInfo.id);
            T_base_item_Template _item = XMLManager.GetBaseItemSDTplt(_stone.id);
            lv.text = "Lv" + _stone.level;
            mIcon.spriteName = _item.pic_id;
            // For a level 3 stone of quality 2 adding 50 to apDef, this joins the quality-2 color
            // tag, 3, content 6228, the name from content 1150, and +50.
            _des = GetColor(_item.quality) + _stone.level + XMLManager.GetContentDSTplt(6228) +  
                SetAttName(_stone.attributename) +  "+" +_stone.attributevalue;
            mLock.enabled = false;
            if (hasOpen)
            {
                quality.enabled = true;
                quality.spriteName = "quality" + _item.quality;
            }
            else
            {
                quality.enabled = false;
            }
        }
        else
        {
            quality.enabled = false;
        }
        mLock.spriteName = hasOpen ? "common_gem" : "common_gem_lock";
        mLock.MakePixelPerfect();

        // A stone in a closed socket still hides the icon and level and shows the locked text.
        mIcon.enabled = hasOpen && stoneInfo!=null ? true : false;
        lv.gameObject.SetActive(hasOpen && stoneInfo != null );

        // The locked text places openLv between contents 6108 and 6109; an open empty socket shows
        // content 6107.
        string _tempDes = hasOpen ? (stoneInfo != null ? _des : XMLManager.GetContentDSTplt(6107)) : XMLManager.GetContentDSTplt(6108) + openLv +XMLManager.GetContentDSTplt(6109);

        des.text = _tempDes;
    }
    /// <summary>
    /// Qualities 1 to 5 each map to a color tag; any other value gives no prefix.
    /// </summary>
    private string GetColor(int quality)
    {
        if (quality == 1)
            return "[6DEC2B]";
        else if (quality == 2)
            return "[00AEFF]";
        else if (quality == 3)
            return "[DA42FB]";
        else if (quality == 4)
            return "[FC3C53]";
        else if (quality == 5)
            return "[FFD800]";
        else
            return string.Empty;
    }
    /// <summary>
    /// Unknown attribute keys return an empty name. The last three keys use literal text instead of
    /// content-table lookups.
    /// </summary>
    private string SetAttName(string name)
    {
        string attName = string.Empty;
        switch (name)
        {
            case "apHp":
                attName = XMLManager.GetContentDSTplt(1148);
                break;
            case "apAttact":
                attName = XMLManager.GetContentDSTplt(1149);
                break;
            case "apDef":
                attName = XMLManager.GetContentDSTplt(1150);
                break;
            case "apCritical":
                attName = XMLManager.GetContentDSTplt(1151);
                break;
            case "apDodge":
                attName = XMLManager.GetContentDSTplt(1152);
                break;
            case "apParry":
                attName = XMLManager.GetContentDSTplt(1153);
                break;
            case "apArp":
                attName = "护甲穿透";
                break;
            case "apAttackSpeed":
                attName = "攻击速度";
                break;
            case "apReflectHurt":
                attName = "伤害反弹";
                break;
                

        }
        return attName;
    }
}
