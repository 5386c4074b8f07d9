/*
 * Displays one registered hero in a registration slot with icon, level, power, quality frame and
 * stars. When a filled slot's box is pressed, it reports a cancel request. SetData sets both the
 * content and the lined-up flag, and DoLineUp reads that flag.
 */
using System;
using UnityEngine;

public class CampHeroFightInfo : MonoBehaviour
{
    UISprite m_HeroIcon;
    UILabel m_fight;
    UILabel m_Lv;
    GameObject m_Bg;
    GameObject m_Info;
    UISprite m_Qulity;
    [HideInInspector]
    public bool m_IsLineUp = false;
    GameObject m_Box;
    /// <summary>
    /// Hero last given to SetData, which may be null; it is sent with the cancel event.
    /// </summary>
    [HideInInspector]
    public HeroInfo mInfo;
    public UISprite[] m_heroStar = new UISprite[5];

    void Awake()
    {
        m_Info = transform.FindChild("Info").gameObject;
        m_HeroIcon = transform.FindChild("Info/Hero").GetComponent<UISprite>();
        m_Lv = transform.FindChild("Info/LV").GetComponent<UILabel>();
        m_Bg = transform.FindChild("Bg").gameObject;
        m_Box = transform.FindChild("box").gameObject;
        m_fight = transform.FindChild("Info/fight").GetComponent<UILabel>();
        m_Qulity = transform.FindChild("Info/Hero/Bg").GetComponent<UISprite>();
        for (int i = 0; i < 5; i++)
        {
            string starItem = "Info/startList/" + i;
            m_heroStar[i] = transform.FindChild(starItem).GetComponent<UISprite>();
        }
        UIEventListener.Get(m_Box.gameObject).onPress = DoLineUp;
    }

    void OnEnable()
    {
        
    }
    /// <summary>
    /// 上阵武将  下阵武将
    /// </summary>
    public void DoLineUp(GameObject obj, bool isPress)
    {
        ////下阵武将
        if (isPress)
        {
            // Only a slot set up with flag true raises the event, and only once until SetData sets
            // it again. The slot's display is left unchanged here.
            if (m_IsLineUp)
            {
                m_IsLineUp = false;
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampCanclApply), mInfo);
            }
        }
    }

    public void SetData(HeroInfo info, bool flag = false)
    {
        mInfo = info;
        m_IsLineUp = flag;
        // The hero is shown only when info is non-null and flag is true. SetData(info) with the
        // default false shows an empty slot but still stores info.
        if (mInfo == null || !m_IsLineUp)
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
            m_fight.text = mInfo.combatPower +"";
            SetStarNum(mInfo.star);
            m_Qulity.spriteName = UIManager.instance.getHeroQuality(info.quality);
        }
    }

    /// <summary>
    /// Star visibility across the five sprites is delegated to UIManager.SetStar.
    /// </summary>
    void SetStarNum(int starNum)
    {
        UIManager.instance.SetStar(m_heroStar, starNum);
    }
}
