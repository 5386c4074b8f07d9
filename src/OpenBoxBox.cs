/*
 * Drives one treasure-box tile: it shows the box name, the open price and the icon of its most
 * prominent prize, and it routes clicks to the owning OpenBoxView. Awake binds both the button and
 * the icon to GoTo, and Init then rebinds them. In roll mode the button starts opening the box by
 * id and the icon click is cleared. Init accepts a null info for a box that cannot be opened; in
 * that case only the handlers and the view are set.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenBoxBox : MonoBehaviour 
{

    private UILabel mName;
    private GameObject btn;
    private UISprite icon;
    private UILabel num;
    
    public OpenBoxInfo m_info;    //宝箱数据
    private OpenBoxBoxRewardInfo m_boxInfo;//宝箱显示的物品数据
    private OpenBoxView m_view;
    private bool m_isRoll; //是否可以摇奖的标识
    void Awake()
    {
        mName = this.transform.FindChild("Name").GetComponent<UILabel>();
        btn = this.transform.FindChild("Btn").gameObject;
        icon = this.transform.FindChild("Icon").GetComponent<UISprite>();

        num = this.transform.FindChild("Btn/Num").GetComponent<UILabel>();
        UIEventListener.Get(btn).onClick = GoTo;
        UIEventListener.Get(icon.gameObject).onClick = GoTo;
    }

    /// <summary>
    /// 初始化宝箱，
    /// </summary>
    /// <param name="info">宝箱数目(可开启就info有数据，不可开启就为空)</param>
    /// <param name="view">所属的scrollView(二级界面的scrollview)</param>
    /// <param name="isRoll">宝箱的类型(true可开启 false为不可开启，显示开箱子的引导图片)</param>
    public void Init(OpenBoxInfo info,OpenBoxView view,bool isRoll = false)
    {

        m_isRoll = isRoll;
        //当摇奖true时候，才响应摇奖
        if(m_isRoll)
        {
            UIEventListener.Get(btn).onClick = StartOpenBox;
            UIEventListener.Get(icon.gameObject).onClick = null;
        }

        else
        {
            UIEventListener.Get(btn).onClick = GoTo;
            UIEventListener.Get(icon.gameObject).onClick = GoTo;
        }

        m_view = view; 
        m_info = info;
        // A non-openable box has no info, so there is no name, price or prize to show.
        if (info == null) return;
        mName.text = info.name;
        num.text = info.openPrice.ToString();
        //初始化获得的物品
        for (int i = 0; i < UIManager.instance.openBoxBoxRewardDataList.Count; ++i )
        {
            if (UIManager.instance.openBoxBoxRewardDataList[i].id == info.award)
            {
                m_boxInfo = UIManager.instance.openBoxBoxRewardDataList[i];
                break;
            }
        }
        // The three lists are read in parallel, so entry i of awardId, awardType and
        // awardSpecialType describes the same prize. If no reward entry matched info.award,
        // m_boxInfo is whatever an earlier Init left.
        List<int> m_awardList = new List<int>();
        m_awardList = MyTool.GetXmlChild(m_boxInfo.awardId);
        List<int> m_awardTypeList = new List<int>();
        m_awardTypeList = MyTool.GetXmlChild(m_boxInfo.awardType);
        List<int> m_awardSpecialTypeList = new List<int>();
        m_awardSpecialTypeList = MyTool.GetXmlChild(m_boxInfo.awardSpecialType);
        //获取显示的Item的图标
        int max = -1;
        int index = 0;
        // Picks the first prize with the highest special type, because the comparison is strict:
        // for [0, 3, 3, 1] the index ends at 1. An empty list leaves the index at 0.
        for (int i = 0; i < m_awardSpecialTypeList.Count; ++i)
        {
            if (m_awardSpecialTypeList[i] > max)
            {
                max = m_awardSpecialTypeList[i];
                index = i;
            }
        }
        RewardType rtype = (RewardType)m_awardTypeList[index];
        switch (rtype)
        {
            case RewardType.Item:
                T_base_item_Template item = XMLManager.GetBaseItemSDTplt(m_awardList[index]);
                icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                icon.spriteName = item.pic_id;
                break;
            case RewardType.Equip:
                int equipId = m_awardList[index];
                // An id absent from baseEquipDS but present in baseGodequip is mapped to that
                // entry's equip_type before the icon lookup.
                if (!XMLManager.baseEquipDS.HasTemplate(equipId) && XMLManager.baseGodequip.HasTemplate(equipId))
                {
                    equipId = XMLManager.GetGodequip(m_awardList[index]).equip_type;
                }
                T_base_equip_Template equip = XMLManager.GetBaseEquipDSTplt(equipId);

                icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                icon.spriteName = equip.pic;
                break;
        }

    }


    //点击进入二级pannel
    private void GoTo(GameObject obj)
    {
        m_view.ShowSecondPanel(obj);
        m_view.InitSecondPanel(m_info);
    }
    //开始抽奖
    private void StartOpenBox(GameObject obj)
    {
        // Only bound in roll mode. It reads m_info.id, so roll mode expects Init to have received
        // a non-null info.
        m_view.StartOpenBox(m_info.id);
    }
    	
}
