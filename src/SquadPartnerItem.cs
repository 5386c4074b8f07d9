/*
 * Drives one partner slot on the squad screen. Awake finds the child widgets and attaches the
 * press and click handlers. SetInfo fills the slot from a HeroInfo or switches it to the empty
 * state, and CheckOpenGrid decides whether an empty slot offers a choose button or a level lock.
 * Choosing and opening details both end in the same skill-point request. The skill icon's
 * GameObject name carries the skill id, which the press handler parses later to show a tip.
 */
using UnityEngine;

public class SquadPartnerItem : SquadItemBase
{
    [HideInInspector]
    public HeroInfo info;

    UISprite m_skillIcon;
    /// <summary>
    /// Filled in Awake from the children Born/Stars/0, Born/Stars/1 and so on, up to MAX_STAR_NUM,
    /// then handed to SetStar.
    /// </summary>
    UISprite[] m_stars = new UISprite[5];

    void Awake()
    {
        // Runs the base class setup before this class looks up its own children and handlers.
        DoAwake();
        m_camp = transform.FindChild("Born/Camp").GetComponent<UISprite>();
        m_name = transform.FindChild("Born/Name").GetComponent<UILabel>();
        m_skillIcon = transform.FindChild("Born/Skill").GetComponent<UISprite>();
        // NGUI onPress fires with true on press and false on release, so the skill tip stays up
        // only while the icon is held.
        UIEventListener.Get(m_skillIcon.gameObject).onPress = DoShowSkillDetail;
        for (int i = 0; i < GlobelManager.MAX_STAR_NUM; i++)
        {
            string sIndex = "Born/Stars/" + i;
            m_stars[i] = transform.FindChild(sIndex).GetComponent<UISprite>();
        }
        // The empty-slot button and the Change button share DoChoose, so picking a first partner
        // and replacing one take the same path.
        UIEventListener.Get(m_unBornBtn.gameObject).onClick = DoChoose;
        UIEventListener.Get(transform.FindChild("Born/Change").gameObject).onClick = DoChoose;

        UIEventListener.Get(transform.FindChild("Icon/IconBg").gameObject).onClick = DoEnterDetail;
    }

    /// <summary>
    /// Only changes anything when the slot is empty, and leaves a filled slot as SetInfo set it.
    /// Example: with m_limitLv 20, a level 19 player sees the lock text formatted with 20 and no
    /// button, while a level 20 player sees the button and no text.
    /// </summary>
    public override void CheckOpenGrid()
    {
        if (info == null)
        {
            m_unBorn.SetActive(true);
            if (GameManager.uInfo.level >= m_limitLv)
            {
                m_unBornLab.enabled = false;
                m_unBornBtn.gameObject.SetActive(true);
            }
            else
            {
                m_unBornLab.enabled = true;
                m_unBornLab.text = string.Format(XMLManager.GetContentDSTplt(6236), m_limitLv);
                m_unBornBtn.gameObject.SetActive(false);
            }
        }
    }

    public override void DoChoose(GameObject go)
    {
        Debugger.Log("进入英雄界面", "#00ff00");
        // Records the pending action in the shared UI state before the skill-point request goes
        // out.
        UIManager.funcState = UIFunction.ChoosePartner;
        TcpSend.ReqPlayerSkillPointMsg(1);
    }

    public override void DoEnterDetail(GameObject go)
    {
        if (info != null)
        {
            UIManager.instance.selectId = info.heroId;
            TcpSend.ReqPlayerSkillPointMsg(1);
        }
    }

    /// <summary>
    /// args[0] is cast straight to HeroInfo. A null args array or a null first element clears the
    /// slot.
    /// </summary>
    public override void SetInfo(params object[] args)
    {
        HeroInfo tInfo = null;
        if (args != null)
        {
            tInfo = (HeroInfo)args[0];
        }
        info = tInfo;
        if (tInfo != null)
        {
            m_unBorn.SetActive(false);
            m_born.SetActive(true);
            m_icon.gameObject.SetActive(true);
            T_base_hero_Template temp = XMLManager.GetHeroTplt(tInfo.heroId);
            m_icon.mainTexture = Resources.Load("TextureIcon/MiddleTexture/" + temp.head_pic) as Texture;
            m_name.color = UIManager.instance.getHeroColor(tInfo.quality);
            m_name.text = temp.name;
            m_camp.spriteName = "camp" + temp.camp;
            // The hero template stores a full skill id, and integer division by 100 gives the key
            // for the common skill table (for example 12345 becomes 123). The full id is then kept
            // as the icon's object name for DoShowSkillDetail.
            m_skillIcon.spriteName = XMLManager.GetSkillCommonDSTplt(temp.skill[0] / 100).pic;
            m_skillIcon.name = temp.skill[0].ToString();
            UIManager.instance.SetStar(m_stars, tInfo.star);
            m_lv.text = tInfo.level.ToString();
        }
        else
        {
            m_unBorn.SetActive(true);
            m_born.SetActive(false);
            m_icon.gameObject.SetActive(false);
        }
    }

    void DoShowSkillDetail(GameObject obj, bool press)
    {
        if (press)
        {
            int id = 0;
            // Reads back the skill id that SetInfo stored in the name. If the name is not a
            // number, id stays 0 and 0 is passed on.
            int.TryParse(obj.name, out id);
            UIManager.instance.ShowMsgTips(id);
        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }
}
