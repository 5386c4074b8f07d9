/*
 * Shows one talent skill icon on the up screen, tinted white when open and black when locked.
 * Pressing it raises a description event carrying the skill id. While enabled, it listens for an
 * event that moves its id to a new level of the same base skill. The selection mark is hidden in
 * Awake and toggled through SetSelectState.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpOtcSkillItem : MonoBehaviour
{
    private UISprite m_icon;
    public int m_skillId;
    public UISprite m_selectIcon;
    private bool mIsOpen;

    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_selectIcon = transform.FindChild("Select").GetComponent<UISprite>();  
        UIEventListener.Get(m_icon.gameObject).onPress = DoShowSkillDesp;
        SetSelectState(false);
    }

    void OnEnable()
    {
        // Subscribes only while enabled, so hidden items do not react to the skill id update
        // event.
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillItem), SetOctItemSkillId);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillItem), SetOctItemSkillId);
    }

    /// <summary>
    /// 首次打开上阵页面初始化
    /// </summary>
    public void Init(int skill_id,int skillType)
    {
        mIsOpen = false;
        // The skill counts as open only when the line-up list holds this exact id, level included.
        // A different level of the same base skill counts as locked.
        GameManager.lineUpOtcHeroList.ForEach(p =>
        {
            if (p.skillId == skill_id)
            {
                mIsOpen = true;
            }

        });
      
        if (mIsOpen)
        {
            // When open, the id and picture change only if the common template exists; otherwise
            // m_skillId keeps its earlier value. The locked branch looks up the template without
            // checking.
            if (XMLManager.baseSkillcommonDS.HasTemplate(skill_id / 100))
            {
                m_skillId = skill_id;
                T_base_skillcommon_Template skillTemplate = XMLManager.GetSkillCommonDSTplt(skill_id / 100);
                m_icon.spriteName = skillTemplate.pic;
              
            }
            m_icon.color = Color.white;
        }
        else
        {
            m_skillId = skill_id;
            T_base_skillcommon_Template skillTemplate = XMLManager.GetSkillCommonDSTplt(m_skillId / 100);
            m_icon.spriteName = skillTemplate.pic;
            m_icon.color = Color.black;
        }
    }

    public void SetSelectState(bool flag)
    {
        m_selectIcon.gameObject.SetActive(flag);
    }


    /// <summary>
    /// 更新状态
    /// </summary>
    public void Init(OtcSkillInfo skill_id, int skillType)
    {
        // This overload always treats the skill as open.
        mIsOpen = true;
        
        if (mIsOpen)
        {
            if (XMLManager.baseSkillcommonDS.HasTemplate(skill_id.skillId / 100))
            {
                m_skillId = skill_id.skillId;
                T_base_skillcommon_Template skillTemplate = XMLManager.GetSkillCommonDSTplt(skill_id.skillId / 100);
                m_icon.spriteName = skillTemplate.pic;

            }
            m_icon.color = Color.white;
        }
    }
    
    private void DoShowSkillDesp(GameObject obj, bool press)
    {
        if (press)
        {
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OtcSkillDesp), m_skillId, this);
        }
    }

    //修改本地表的技能id
    private void SetOctItemSkillId(params object[] args)
    {
        // The first argument must be a List<OtcSkillInfo>. The first entry with the same base
        // skill (id / 100) replaces m_skillId, so 12305 becomes 12306 when such an entry holds
        // 12306. With no match, the id is unchanged.
        var backInfo = (List<OtcSkillInfo>)args[0];
        for (int i = 0; i < backInfo.Count; i++)
        {
            if (backInfo[i].skillId / 100 == m_skillId / 100)
            {
                m_skillId = backInfo[i].skillId;
                break;
            }
        }
    }
}
