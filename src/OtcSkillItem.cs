/**
 * 技能列表 -- 将领技能列表展示，该技能栏位与兵种界面技能栏位.
 * bind script: SquadOtcSkillView.cs
 */
using UnityEngine;
using System.Collections.Generic;

public class OtcSkillItem : MonoBehaviour
{
    private UISprite heroIcon;
    private GameObject changeBtn;

    /// <summary>
    /// These parallel arrays are indexed by slot 0 to 2. Those indices match the child names under
    /// Table, which the click and press handlers parse back into a slot index.
    /// </summary>
    private UISprite[] skillIcons = new UISprite[3];
    private UILabel[] skillNames = new UILabel[3];
    private UILabel[] skillLevel = new UILabel[3];

    /// <summary>
    /// A skill id packs a base skill and its level. id / 100 picks the common skill template and id
    /// % 100 is the level, so 12305 shows template 123 at LV 5.
    /// </summary>
    public int[] skillIds = new int[3];
    private bool[] skillOpens = new bool[3];
    private bool[] skillSames = new bool[3];
    private bool[] skillIsUp = new bool[3];

    private HeroInfo mHeroInfo;
    private int mHeroPos;

    private TweenPosition[] tw = new TweenPosition[3];
    private List<UISprite> m_upFlagList = new List<UISprite>();
    private SquadOtcSkillView squadView;

    /// <summary>
    /// Long-press state. selectIndex is the slot under the finger and isPressing holds while it is
    /// down. isShow records that the tip appeared, so the click fired on release is ignored.
    /// </summary>
    private int selectIndex = 0;
    private bool isPressing = false;
    private bool isShow = false;

    void ShowMsg()
    {
        //点击有效时间增加一个判定条件：擦亮后，点击无效
        if (isPressing)
        {
            UIManager.instance.ShowMsgTips(skillIds[selectIndex], false, 0, false);
            isShow = true;
        }
    }

    void Awake()
    {
        // The view is found from the grandparent, so this row must sit two levels below a
        // SquadOtcSkillView. That view's skillItems and position arrays must already exist when
        // this runs.
        squadView = NGUITools.FindInParents<SquadOtcSkillView>(transform.parent.parent);
        heroIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        changeBtn = transform.FindChild("ChangeHero").gameObject;
        UIEventListener.Get(changeBtn).onClick = ChangeHero;

        // The object's name is the row index and must parse as an integer, or int.Parse throws.
        int index = int.Parse(this.name);
        for (int i = 0; i < 3; i++)
        {
            tw[i] = transform.FindChild("Table/" + i.ToString()).GetComponent<TweenPosition>();
            m_upFlagList.Add(transform.FindChild("Table/" + i.ToString() + "/LineFlag").GetComponent<UISprite>());
            skillIcons[i] = transform.FindChild("Table/" + i.ToString() + "/Icon").GetComponent<UISprite>();
            skillNames[i] = transform.FindChild("Table/" + i.ToString() + "/Name").GetComponent<UILabel>();
            skillLevel[i] = transform.FindChild("Table/" + i.ToString() + "/Lv").GetComponent<UILabel>();
            UIEventListener.Get(skillIcons[i].gameObject).onPress = DoShowSkillDesp;
            UIEventListener.Get(skillIcons[i].gameObject).onClick = SelectSkill;
            // Each slot object is registered in the view's grid at [row, slot]. Only row 0 records
            // the slot X positions, and every row records its own Y from slot 0, which gives the
            // view one set of column and row coordinates.
            squadView.skillItems[index, i] = transform.FindChild("Table/" + i.ToString()).gameObject;
            if (index == 0)
            {
                squadView.OrderPosArrX[i] = tw[i].transform.localPosition.x;
            }
        }
        squadView.OrderPosArrY[index] = tw[0].transform.localPosition.y;
    }

    public void InitHeroInfo(HeroInfo hInfo, int heroPos)
    {
        mHeroInfo = hInfo;
        mHeroPos = heroPos;

        if (hInfo != null)
        {
            heroIcon.spriteName = XMLManager.GetHeroTplt(hInfo.heroId).head_pic;
            int list_num = hInfo.heroInbornSkillInfo.Count;
            List<int> initList = XMLManager.GetHeroTplt(hInfo.heroId).talent_skills;
            // For each of the template's first three talent skills, this finds the learned skill
            // with the same base (id / 100). If one exists, the slot is open and shows its real
            // level. Otherwise it falls back to the template id and is tinted black. initList must
            // hold at least three entries.
            for (int i = 0; i < 3; i++)
            {
                int temp = -1;
                for (int j = 0; j < list_num; j++)
                {
                    if (hInfo.heroInbornSkillInfo[j].skillId / 100 == initList[i] / 100)
                    {
                        temp = hInfo.heroInbornSkillInfo[j].skillId;
                        break;
                    }
                }
                bool flag = (temp == -1) ? false : true;
                if (!flag)
                {
                    temp = initList[i];
                }

                
                skillIsUp[i] = false;
                skillSames[i] = false;
                // skillIsUp is set when this hero already has this talent in the pending up list.
                // skillSames is set when another hero has put up the same talent, which later
                // blocks the click.
                for (int j = 0; j < SquadOtcSkillView.tempOtcUpList.Count; j++)
                {
                    if(SquadOtcSkillView.tempOtcUpList[j].heroId == hInfo.heroId
                        && SquadOtcSkillView.tempOtcUpList[j].initSkillId == initList[i])
                    {
                        skillIsUp[i] = true;
                    }

                    if (SquadOtcSkillView.tempOtcUpList[j].heroId != hInfo.heroId
                        && SquadOtcSkillView.tempOtcUpList[j].initSkillId == initList[i])
                    {
                        skillSames[i] = true;
                    }
                }
                skillOpens[i] = flag;
                skillIcons[i].color = skillOpens[i] ? Color.white : Color.black;
                m_upFlagList[i].enabled = skillIsUp[i];
                skillIds[i] = temp;
                T_base_skillcommon_Template thisSkill = XMLManager.GetSkillCommonDSTplt(temp/100);
                skillIcons[i].spriteName = thisSkill.pic;
                skillNames[i].text = thisSkill.name;
                skillLevel[i].text = "LV "+temp % 100;
            }
        }
        else
        {
            // A null hero hides the whole row instead of showing empty slots.
            this.gameObject.SetActive(false);
        }
    }

    public void RefrshHeroInfo()
    {
        // Only skillSames is recomputed here. The open and up flags keep their earlier values, and
        // the icons and flags are redrawn from them.
        if (mHeroInfo != null)
        {
            List<int> initList = XMLManager.GetHeroTplt(mHeroInfo.heroId).talent_skills;
            for (int i = 0; i < 3; i++)
            {
                skillSames[i] = false;
                for (int j = 0; j < SquadOtcSkillView.tempOtcUpList.Count; j++)
                {
                    if (SquadOtcSkillView.tempOtcUpList[j].heroId != mHeroInfo.heroId
                        && SquadOtcSkillView.tempOtcUpList[j].initSkillId == initList[i])
                    {
                        skillSames[i] = true;
                    }
                }
                skillIcons[i].color = skillOpens[i] ? Color.white : Color.black;
                m_upFlagList[i].enabled = skillIsUp[i];
            }
        }
        
    }

    public void ChangeIconType(int index)
    {
        // Toggles one slot's up flag and tints the icon white when it is now set, black when
        // cleared.
        bool flag = !skillIsUp[index];
        skillIsUp[index] = flag;
        skillIcons[index].color = flag ? Color.white : Color.black;
    }

    public void ShowMyMove(float posX, float moveTime)
    {
    }

    public void CheckOpen(ref List<int> idList, ref int level, int skillIndex)
    {
        // Scans the line-up skills for one sharing this slot's base skill. On the first match, the
        // slot becomes open and both skillIds and idList[skillIndex] take the full id. level is
        // raised to that id's level if higher, so repeated calls leave the running maximum. idList
        // must already have an entry at skillIndex.
        List<OtcSkillInfo> skillList = GameManager.lineUpOtcHeroList;
        foreach (OtcSkillInfo skillInfo in skillList)
        {
            if (skillInfo.skillId / 100 == skillIds[skillIndex] / 100)
            {
                skillOpens[skillIndex] = true;
                skillIds[skillIndex] = skillInfo.skillId;
                idList[skillIndex] = skillInfo.skillId;
                level = level < (skillInfo.skillId % 100) ? (skillInfo.skillId % 100) : level;
                break;
            }
        }
    }

    public bool CheckLineUp(List<OtcSkillInfo> otcList)
    {
        // Returns true as soon as any entry's initSkillId shares a base skill with any of the
        // three slots. An empty list gives false.
        int count = otcList.Count;
        for (int i = 0; i < count; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (otcList[i].initSkillId / 100 == skillIds[j] / 100)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private void ChangeHero(GameObject obj)
    {
        // Requires the last shown panel to carry a SquadView, and switches it to the hero tab.
        UIManager.instance.m_lastPanel.GetComponent<SquadView>().SetTag(SquadTag.Hero);
    }

    private void SelectSkill(GameObject obj)
    {
        //点击有效时间增加一个判定条件：擦亮后，点击无效
        if (isShow)
            return;

        // The slot index comes from the parent's name. A locked slot, a talent already put up by
        // another hero, and a slot this hero already put up each show their own fly text from the
        // content table. Only an open, free slot is forwarded to the squad view, and only while
        // that view is active.
        int id = int.Parse(obj.transform.parent.name);
        if (skillOpens[id])
        {
            if (!skillSames[id])
            {
                if (!skillIsUp[id])
                {
                    if (!isShow)
                    {
                        if (SquadView.Instance.gameObject.activeSelf)
                            SquadView.Instance.squadOtcskillView.UpOtcSkill(skillIds[id], mHeroPos, mHeroInfo, id);
                    }
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6126));
                }
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6127));
            }
        }
        else
        {
            //未解锁的技能可点击.
            if (!isShow)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6128));
            }
        }
    }

    private void DoShowSkillDesp(GameObject obj, bool press)
    {
        if (press)
        {
            // A press remembers the slot and schedules ShowMsg after 0.3 seconds. Releasing
            // earlier cancels it, so a short tap only clicks and a hold shows the tip. isShow is
            // cleared on every press so the click after a quick tap goes through.
            selectIndex = int.Parse(obj.transform.parent.name);
            isPressing = true;
            isShow = false; 
            Invoke("ShowMsg", 0.3f);
        }
        else
        {
            CancelInvoke("ShowMsg");
            isPressing = false;
            // Release always hides the tip, whether or not it was shown.
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }
}
