/*
 * Shows one hero's icon, level, combat power, stars and quality in a camp signup slot, and lets a
 * click on the icon sign the hero up. DoLineUp asks CampView.instance.IsCanApply whether the hero
 * can apply. On result 1, it marks the slot, raises the camp apply event with the hero and redraws
 * the slot with its background shown.
 */
using UnityEngine;

public class CampShowHeroInfo : MonoBehaviour
{
    private UISprite m_HeroIcon;
    private UILabel m_fight;
    private UILabel m_Lv;
    private GameObject m_Bg;

    private bool m_IsLineUp;

    [HideInInspector]
    public HeroInfo mInfo;

    private GameObject m_Box;
    private int m_Index;

    private UISprite m_Qulity;

    /// <summary>
    /// The array is sized by GlobelManager.MAX_STAR_NUM, and Awake fills its first five entries
    /// from the children named 0 to 4.
    /// </summary>
    private UISprite[] m_starList = new UISprite[GlobelManager.MAX_STAR_NUM]; 

    void Awake()
    {
        m_HeroIcon = transform.FindChild("Info/Hero").GetComponent<UISprite>();

        m_Lv = transform.FindChild("Info/LV").GetComponent<UILabel>();

        m_Bg = transform.FindChild("Bg").gameObject;

        m_fight = transform.FindChild("Info/fight").GetComponent<UILabel>();

        m_Qulity = transform.FindChild("Info/Hero/Bg").GetComponent<UISprite>();

        for (int i = 0; i < 5; i++)
        {
            string str = "Info/startList/" + i.ToString();
            m_starList[i] = transform.FindChild(str).GetComponent<UISprite>();
            str = null;
        }
        UIEventListener.Get(m_HeroIcon.gameObject).onClick = DoLineUp;
    }

    /// <summary>
    /// 将英雄报名
    /// </summary>
    /// <param name="obj"></param>
    public void DoLineUp(GameObject obj)
    {
        // A signed-up slot ignores clicks, so the apply event is raised at most once until SetData
        // clears the flag.
        if (!m_IsLineUp)
        {
            int flag = CampView.instance.IsCanApply(mInfo);
            if (flag == 1)           //可以报名
            {
                m_IsLineUp = true;
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampApply), mInfo);
                SetData(mInfo, m_Index, m_IsLineUp);
            }
            else if (flag == 2) //装备英雄数量超出范围
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1620));
            }
            else
            {
                // Any result other than 1 or 2 shows content text 1621.
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1621));
            }
        }
    }

    public void SetData(HeroInfo info, int groud,bool flag = false)
    {
        mInfo = info;
        m_IsLineUp = flag;
        m_Index = groud;
        // The background is shown only for a signed-up slot. A null hero keeps the previous icon,
        // labels and stars.
        m_Bg.SetActive(flag);
            if (mInfo != null)
            {
                m_HeroIcon.spriteName = XMLManager.GetHeroTplt(mInfo.heroId).head_pic;
                m_Lv.text = "Lv" + mInfo.level.ToString();
                m_fight.text = mInfo.combatPower.ToString();
                UIManager.instance.SetStar(m_starList, mInfo == null ? 0 : mInfo.star);
                m_Qulity.spriteName = UIManager.instance.getHeroQuality(info.quality);
            }
    }
}
