using UnityEngine;

/// <summary>
/// Talent skill page of the hero screen: one row (child "List/i") per talent skill of the hero's
/// template, open with its learned level when the owned hero has it, closed otherwise.
/// </summary>
public class HeroTalentSkill : MonoBehaviour
{
    // a row's forget button raises Action_ForgetTalentSkill (hero uId, skill id): the page sends the forget
    void OnEnable()
    {
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ForgetTalentSkill), Forget);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ForgetTalentSkill), Forget);
    }

    void Forget(params object[] args)
    {
        TcpSend.RequestHeroSkillForget((long)args[0], (int)args[1]);
    }

    public void DoShow(int hero_id)
    {
        T_base_hero_Template temp = XMLManager.GetHeroTplt(hero_id);
        HeroInfo info = GameManager.instrance.IsContain(hero_id, GameManager.heroDic);
        for (int i = 0; i < temp.talent_skills.Count; i++)
        {
            int skill_id = temp.talent_skills[i];
            bool open = false;
            if (null != info && null != info.heroInbornSkillInfo)
            {
                // The learned id differs from the table's only in its level digits.
                for (int j = 0; j < info.heroInbornSkillInfo.Count; j++)
                {
                    if (info.heroInbornSkillInfo[j].skillId / 100 == skill_id / 100)
                    {
                        skill_id = info.heroInbornSkillInfo[j].skillId;
                        open = true;
                        break;
                    }
                }
            }
            transform.FindChild("List/" + i).GetComponent<HeroTalentSkillItem>().Init(skill_id, open, hero_id, i);
        }
    }
}
