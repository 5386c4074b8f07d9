/*
 * Fills a tooltip for an army unit and places it beside the mouse pointer. Awake caches the child
 * labels and sprites and works out half the UI's virtual screen size. SetInfo must run after
 * Awake: it positions the panel first, then fills the name, level, cost, attack-type icon and five
 * attribute rows from the army template and the values passed in.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmyMsgTips : MonoBehaviour {
    private UILabel m_nameLab;
    private UILabel m_levelLab;
    private UILabel m_powerNumLab;//兵力
    private UISprite m_typeIcon;
    private UISprite m_bg;

    /// <summary>
    /// Five rows, indexed as SetInfo fills them: break count, dps, attack time, life, once_num.
    /// </summary>
    private List<UILabel> m_attrList = new List<UILabel>();

    private int m_halfScreenWidth;
    private int m_halfScreenHeight;
	// Use this for initialization
	void Awake () 
    {
        m_nameLab = transform.FindChild("Panel/Name").GetComponent<UILabel>();
        m_levelLab = transform.FindChild("Panel/Level").GetComponent<UILabel>();
        m_powerNumLab = transform.FindChild("Panel/PowerNum").GetComponent<UILabel>();
        m_typeIcon = transform.FindChild("Panel/TypeIcon").GetComponent<UISprite>();
        m_bg = transform.FindChild("Panel/Bg").GetComponent<UISprite>();

        // The prefab must have children named 0 to 4 under Panel/BaseAttr, one for each row
        // SetInfo writes.
        for (int i = 0; i < 5; i++)
        {
            m_attrList.Add(transform.FindChild("Panel/BaseAttr/" + i).GetComponent<UILabel>());
        }

        UIRoot root = FindObjectOfType<UIRoot>();
        if (null != root)
        {
            // The ratio turns pixels into virtual units. For example, an activeHeight of 1080 on a
            // 1280x720 screen gives 1.5, so the half width is 960 and the half height is 540.
            float ratio = root.activeHeight / (float)Screen.height;
            m_halfScreenWidth = (int)(Mathf.CeilToInt(Screen.width * ratio) * 0.5f);
            m_halfScreenHeight = (int)(Mathf.CeilToInt(Screen.height * ratio) * 0.5f);
        }
        else
        {
            m_halfScreenWidth = (int)GlobelManager.HALF_SCREEN_WIDTH;
            m_halfScreenHeight = (int)GlobelManager.HALF_SCREEN_HEIGHT;
        }
	}

    public void SetInfo(int id, int lv, int break_num, float dps, float attack_time, float life)
    {
        SetPosition();
        T_base_army_Template base_info = XMLManager.GetArmyTplt(id);
        m_nameLab.text = base_info.name;
        m_nameLab.color = UIManager.instance.getColor(break_num);
        m_levelLab.text = "Lv " + lv;
        m_powerNumLab.text = base_info.consume.ToString();
        // Only types 1, 2 and 3 set an icon; any other value keeps the previous sprite.
        if (base_info.attact_type == 1)
            m_typeIcon.spriteName = "skill_def";
        else if (base_info.attact_type == 2)
            m_typeIcon.spriteName = "skill_att";
        else if (base_info.attact_type == 3)
            m_typeIcon.spriteName = "skill_heart";

        m_attrList[0].text = break_num.ToString();
        m_attrList[1].text = dps.ToString();
        // Two decimals, so 1.5 shows as "1.50 S".
        m_attrList[2].text = attack_time.ToString("F2") + " S";
        m_attrList[3].text = life.ToString();
        m_attrList[4].text = base_info.once_num.ToString();
    }

    void SetPosition()
    {
        transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
        // The tip goes left of the pointer by half the background plus 100. If that crosses the
        // left edge, it flips right. With width 400, half screen 960 and pointer at -500: -800 <
        // -760, so x becomes -200.
        float x = transform.localPosition.x - m_bg.width * 0.5f - 100f;
        if (x < -m_halfScreenWidth + m_bg.width * 0.5f)
        {
            x = transform.localPosition.x + m_bg.width * 0.5f + 100f;
        }

        float y = transform.localPosition.y;
        // Only the bottom is clamped, so the whole background height stays above the screen's
        // lower edge.
        if (y < -m_halfScreenHeight + m_bg.height)
        {
            y = -m_halfScreenHeight + m_bg.height;
        }
        transform.localPosition = new Vector3(x, y, -2000f);
    }
}
