/*
 * Fills one row of a lucky-draw list from an IndianaDataInfo, and raises the shared snatch event
 * when the row's button is clicked. Awake caches the child widgets and wires the button, so
 * SetLuckyData must run after Awake. SetLuckyData looks up the matching activity record in
 * UIManager.instance.indianaAward. SnatchEvent later sends that record together with the row's
 * data.
 */
using System;
using UnityEngine;

public class LuckyShowItem : MonoBehaviour 
{
    UILabel m_ItemInfo;
    UILabel m_RewardTips;
    UILabel m_Jointime;
    UILabel m_PlayJoinTime;
    GameObject m_SnatchBtn;
    UISlider m_SliderValue;
    RewardItemScript m_ItemData;
    UISprite m_Bg;
    void Awake()
    {
        m_ItemInfo = this.transform.FindChild("PlayInfo").GetComponent<UILabel>();
        m_RewardTips = this.transform.FindChild("RewardTips").GetComponent<UILabel>();
        m_Jointime = this.transform.FindChild("JoinTimer").GetComponent<UILabel>();
        m_PlayJoinTime = this.transform.FindChild("PlayJoinTime").GetComponent<UILabel>();
        m_SnatchBtn = this.transform.FindChild("SnatchBtn").gameObject;
        m_ItemData = this.transform.FindChild("UI_ParReItem").GetComponent<RewardItemScript>();
        m_SliderValue = this.transform.FindChild("ExpSlider").GetComponent<UISlider>();
        m_Bg = this.transform.FindChild("bg").GetComponent<UISprite>();
        UIEventListener.Get(m_SnatchBtn).onClick = SnatchEvent;
    }
   
    ArenRewardItem m_RewardItem= new ArenRewardItem();
    IndianaActivityDataInfo m_IndianaActivityDataInfo = new IndianaActivityDataInfo();
    IndianaDataInfo nInfo = new IndianaDataInfo();
    public void SetLuckyData(IndianaDataInfo Info,bool bgFlag)
    {
        nInfo = Info;
        m_RewardItem.id = nInfo.awardId;
        m_RewardItem.type = (RewardType)nInfo.awardType;
        m_ItemData.Init(m_RewardItem,false);
        m_ItemInfo.text = m_ItemData.GetItemName();
        // Linear search by indianaId. If no record matches, m_IndianaActivityDataInfo keeps
        // whatever it held before, which is a fresh default object on first use.
        for (int i = 0; i < UIManager.instance.indianaAward.Count; ++i)
        {
            if (UIManager.instance.indianaAward[i].indianaId == nInfo.id)
            {
                m_IndianaActivityDataInfo = UIManager.instance.indianaAward[i];
                break;
            }
        }
        m_PlayJoinTime.text = string.Format(XMLManager.GetContentDSTplt(5428), m_IndianaActivityDataInfo.InNum);
        // InNum as a percentage of needCount. For example, InNum 5 of needCount 20 gives 25, and
        // the tips read "25%". A result of zero or less shows a plain 0 with no percent sign.
        float n1 = ((float)m_IndianaActivityDataInfo.InNum/(float)nInfo.needCount)*100.0f;
        if (n1 <= 0)
        {
            m_RewardTips.text = string.Format(XMLManager.GetContentDSTplt(5429), 0); ;
        }
        else
        {
            string prc = n1.ToString() + "%";
            m_RewardTips.text = string.Format(XMLManager.GetContentDSTplt(5429), prc);
        }
        
        int n = m_IndianaActivityDataInfo.InAllNum;
        string tempN = "[03FB27]" + n.ToString() + "[-]";
        m_Jointime.text = string.Format(XMLManager.GetContentDSTplt(5430), tempN,nInfo.needCount);
        // The slider uses InAllNum rather than InNum, as a 0..1 fraction: 12 of needCount 20 gives
        // 0.6.
        m_SliderValue.value = (float)n/(float)nInfo.needCount;
        m_Bg.spriteName = bgFlag ? "greenBotton" : "orangBotton";
    }
    void SnatchEvent(GameObject obj)
    {
        Debug.Log("夺宝事件");
        // Listeners receive true, then this row's data, then its matched activity record, in that
        // order.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AllSnath), true, nInfo, m_IndianaActivityDataInfo);
    }
}
