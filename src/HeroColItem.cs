/*
 * Builds one entry in a list of hero groups that are activated in order. SetInfo reads a template
 * and the owned heroes to pick an activity state, tint the icon and attach or recycle a pooled
 * highlight effect. Clicking the icon raises an event carrying the template, icon sprite, label,
 * counted heroes, state and position, so another handler can show the details. SetActivityState
 * and CheckIfActive later change the state without recounting heroes. They reuse the m_num that
 * SetInfo stored, so SetInfo must run first.
 */
using UnityEngine;

//*************************************************
//描述    :依次激活的英雄组合条目
//*************************************************
public class HeroColItem : MonoBehaviour
{
    /// <summary>
    /// Set by SetInfo and read by the click event and CheckIfActive; it stays null until SetInfo
    /// runs.
    /// </summary>
    [HideInInspector]
    public T_base_hero_collection_Template m_template;

    private UISprite m_icon;
    private UILabel m_needNumLab;

    [HideInInspector]
    public HeroActivityState m_activityState; //可激活状态
    /// <summary>
    /// Number of owned heroes that meet this entry's requirement. SetInfo counts it, and the click
    /// event and CheckIfActive reuse it.
    /// </summary>
    private int m_num;

    /// <summary>
    /// Looping highlight shown only while the state is CanActive. The null checks before each fetch
    /// keep at most one instance held.
    /// </summary>
    private GameObject m_canActiveEffect;
    /// <summary>
    /// Short burst played on activation. It is recycled by a two-second Invoke, or at once when the
    /// item is disabled.
    /// </summary>
    private GameObject m_activeEffect;
    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_needNumLab = transform.FindChild("Level").GetComponent<UILabel>();
        UIEventListener.Get(m_icon.gameObject).onClick = DoClickItem;
    }

    /// <summary>
    /// Returns the activation burst to the pool when the item is hidden, even before its two-second
    /// timer ends.
    /// </summary>
    void OnDisable()
    {
        RemoveActiveEffect();
    }

    public void SetInfo(T_base_hero_collection_Template template, int activity, int base_activity, int level, int star)
    {
        // SetInfo can run before Unity has called Awake, so the child lookups are done here first;
        // without them m_icon and m_needNumLab would be null below.
        if (null == m_icon)
        {
            Awake();
        }
        m_template = template;
        // type[0] picks the requirement kind. 0 counts all owned heroes, 1 counts heroes at or
        // above level type[1], and 2 counts heroes at or above star type[1]. Any other value
        // leaves m_num at 0 and the previous state and effect unchanged.
        int type = template.type[0];
        m_num = 0;
        // The label starts with the required hero count and a template text. Kinds 1 and 2 then
        // append the threshold and another template text.
        string str =  m_template.need_hero.ToString()+XMLManager.GetContentDSTplt(2000);
        switch (type)
        {
            case 0:
                m_needNumLab.text = str;
                m_num = GameManager.heroDic.Count;
                // activity 0 means not yet activated, so the icon is darkened and the checks run
                // in order, count before gold. Lacking both reports NotEnoughNum. Example:
                // need_hero 5 with 3 owned heroes gives NotEnoughNum whatever the gold.
                if (activity == 0)
                {
                    m_icon.color = Color.black;
                    if (m_num < template.need_hero)
                    {
                        m_activityState = HeroActivityState.NotEnoughNum;
                    }
                    else if (GameManager.uInfo.gold < template.need_price)
                    {
                        m_activityState = HeroActivityState.NotEnoughGold;
                    }
                    else
                    {
                        m_activityState = HeroActivityState.CanActive;
                    }
                }
                else
                {
                    // Once activated, kind 0 turns black again if the hero count has dropped under
                    // need_hero, while kinds 1 and 2 always show white.
                    m_icon.color = GameManager.heroDic.Count >= m_template.need_hero ? Color.white : Color.black;
                    m_activityState = HeroActivityState.Active;
                }
                break;
            case 1:
                m_needNumLab.text = str + m_template.type[1] + XMLManager.GetContentDSTplt(1122);
                foreach (HeroInfo info in GameManager.heroDic.Values)
                {
                    if (info.level >= template.type[1])
                    {
                        m_num++;
                    }
                }
                if (activity == 0)
                {
                    m_icon.color = Color.black;
                    // NotTurn is chosen when base_activity is 0, or when before_id differs from
                    // base_activity and level is under before_id. Example: base_activity 3,
                    // before_id 4 and level 2 gives NotTurn, while level 4 moves on to the count
                    // check.
                    if (base_activity == 0 || (template.before_id != base_activity && level < template.before_id))
                    {
                        m_activityState = HeroActivityState.NotTurn;
                    }
                    else if (m_num < template.need_hero)
                    {
                        m_activityState = HeroActivityState.NotEnoughNum;
                    }
                    else if (GameManager.uInfo.gold < template.need_price)
                    {
                        m_activityState = HeroActivityState.NotEnoughGold;
                    }
                    else
                    {
                        m_activityState = HeroActivityState.CanActive;
                    }
                }
                else
                {
                    m_icon.color = Color.white;
                    m_activityState = HeroActivityState.Active;
                }
                break;
            case 2:
               m_needNumLab.text = str + template.type[1] + XMLManager.GetContentDSTplt(2001);
               foreach (HeroInfo info in GameManager.heroDic.Values)
               {
                   if (info.star >= template.type[1])
                   {
                       m_num++;
                   }
               }
               if (activity == 0)
               {
                   m_icon.color = Color.black;
                   // Same order of checks as kind 1, but star is compared against before_id
                   // instead of level.
                   if (base_activity == 0 || (template.before_id != base_activity && star < template.before_id))
                   {
                       m_activityState = HeroActivityState.NotTurn;
                   }
                   else if (m_num < template.need_hero)
                   {
                       m_activityState = HeroActivityState.NotEnoughNum;
                   }
                   else if (GameManager.uInfo.gold < template.need_price)
                   {
                       m_activityState = HeroActivityState.NotEnoughGold;
                   }
                   else
                   {
                       m_activityState = HeroActivityState.CanActive;
                   }
               }
               else
               {
                   m_icon.color = Color.white;
                   m_activityState = HeroActivityState.Active;
               }
                break;
            default:
                break;
        }
        // A highlight is fetched only if none is held, so repeated SetInfo calls don't stack
        // instances; any other state returns it to the pool.
        if (m_activityState == HeroActivityState.CanActive)
        {
            if (null == m_canActiveEffect)
            {
                m_canActiveEffect = PoolManager.instrance.GetResource("FX_Ui_YingxiongTujian", m_icon.transform);
            }
        }
        else
        {
            RemoveEffect();
        }
    }
    /// <summary>
    /// 点击英雄组合信息
    /// </summary>
    /// <param name="obj"></param>
    public void DoClickItem(GameObject obj)
    {
        // Listeners match this event by the enum member's name as a string. The label object
        // itself is passed, not its text.
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroColShowItemMsg), m_template, m_icon.spriteName, m_needNumLab, m_num, m_activityState,m_icon.transform.position);
    }
    /// <summary>
    /// 设置为激活状态
    /// </summary>
    public void SetActivityState()
    {
        // Cancelling the pending timer before recycling and fetching a new burst stops an earlier
        // Invoke from recycling the fresh effect too soon.
        m_activityState = HeroActivityState.Active;
        m_icon.color = Color.white;
        CancelInvoke("RemoveActiveEffect");
        RemoveActiveEffect();
        GameManager.instrance.PlaySound("Zhuangbeiqianghua");
        m_activeEffect = PoolManager.instrance.GetResource("Fx_UI_kaiqi_ui", m_icon.transform);
        Invoke("RemoveActiveEffect", 2);
        RemoveEffect();
    }
    /// <summary>
    /// 验证是否可以激活
    /// </summary>
    public void CheckIfActive()
    {
        // Re-runs the count-then-gold checks with the m_num from the last SetInfo, so gold changes
        // are picked up but newly gained heroes are not.
        if (m_num < m_template.need_hero)
        {
            m_activityState = HeroActivityState.NotEnoughNum;
            RemoveEffect();
        }
        else if (GameManager.uInfo.gold < m_template.need_price)
        {
            m_activityState = HeroActivityState.NotEnoughGold;
            RemoveEffect();
        }
        else
        {
            m_activityState = HeroActivityState.CanActive;
            if (null == m_canActiveEffect)
            {
                m_canActiveEffect = PoolManager.instrance.GetResource("FX_Ui_YingxiongTujian", m_icon.transform);
            }
        }
    }

    /// <summary>
    /// Clearing the field after recycling lets the null checks elsewhere fetch a new instance
    /// later.
    /// </summary>
    private void RemoveEffect()
    {
        if (null != m_canActiveEffect)
        {
            PoolManager.instrance.RecycleResource(m_canActiveEffect);
            m_canActiveEffect = null;
        }
    }

    private void RemoveActiveEffect()
    {
        if (null != m_activeEffect)
        {
            PoolManager.instrance.RecycleResource(m_activeEffect);
            m_activeEffect = null;
        }
    }
}
