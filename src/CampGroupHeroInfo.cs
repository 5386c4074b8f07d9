/*
 * Shows one hero slot of a lineup with icon, level and up to five stars, and empties itself the
 * first time its box is pressed.
 */
using UnityEngine;
using System.Collections.Generic;

//报名阵容英雄信息
public class CampGroupHeroInfo : MonoBehaviour
{
    UISprite m_HeroIcon;
    UILabel m_Lv;
    GameObject m_Bg;
    GameObject m_Info;
    /// <summary>
    /// Once true, SetData keeps the slot empty whatever hero is passed; nothing in this class sets
    /// it back to false.
    /// </summary>
    [HideInInspector]
    public bool m_IsLineUp = false;
    GameObject m_Box;
    List<GameObject> m_starList = new List<GameObject>();
    void Awake()
    {
        m_Info = transform.FindChild("Info").gameObject;
        m_HeroIcon = transform.FindChild("Info/Hero").GetComponent<UISprite>();
        m_Lv = transform.FindChild("Info/LV").GetComponent<UILabel>();
        m_Bg = transform.FindChild("Bg").gameObject;
        m_Box = transform.FindChild("box").gameObject;
        for (int i = 0; i < 5; i++)
        {
            string starItem = "Info/startList/" + i;
            GameObject item = transform.FindChild(starItem).gameObject;
            m_starList.Add(item);
            item = null;
            starItem = null;
        }

        UIEventListener.Get(m_Box.gameObject).onPress = DoLineUp;
    }
    /// <summary>
    /// 上阵武将  下阵武将
    /// </summary>
    public void DoLineUp(GameObject obj, bool isPress)
    {
        if (isPress)
        {
            // Only the first press acts; later presses find the flag already set.
            if (!m_IsLineUp)
            {
                m_IsLineUp = true;
                SetData(null);
            }
        }
    }
    public void SetData(HeroInfo mInfo)
    {
        if (mInfo == null || m_IsLineUp)
        {
            m_Info.SetActive(false);
            m_Bg.SetActive(true);
        }
        else
        {
            m_Info.SetActive(true);
            m_Bg.SetActive(false);
            m_HeroIcon.spriteName = XMLManager.GetHeroTplt(mInfo.heroId).head_pic;
            m_Lv.text = "Lv" + mInfo.level;
            SetStarNum(mInfo.star);
        }
    }

    /// <summary>
    /// Shows the first starNum of the five stars. For example, 3 shows stars 0 to 2, values above 5
    /// show all, and 0 or less shows none.
    /// </summary>
    void SetStarNum(int starNum)
    {
        for (int i = 0; i < m_starList.Count; i++)
        {
            if (i < starNum)
            {
                m_starList[i].SetActive(true);
            }
            else
            {
                m_starList[i].SetActive(false);
            }
        }
    }
}
