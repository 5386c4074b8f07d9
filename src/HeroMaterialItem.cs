/*
 * Shows one material needed for a hero upgrade, with the owned and needed counts, and clicking it
 * opens where the material drops. SetInfo returns the diamond cost of the shortfall. It calls the
 * given action only when the bag holds enough, so the caller can total costs and count satisfied
 * slots across the list.
 */
using System;
using UnityEngine;

public class HeroMaterialItem : ItemBase
{
    private UILabel m_numLab;
    private int m_needNum;
    private UILabel m_lv;
    private void Awake()
    {
        DoAwake();
        m_numLab = transform.FindChild("Label").GetComponent<UILabel>();
        m_lv = transform.FindChild("lv").GetComponent<UILabel>();
        UIEventListener.Get(m_icon.gameObject).onClick = DoEnterCopy;
    }



    /// <summary>
    /// 根据材料数量设置列表项
    /// </summary>
    /// <param name="num"> 列表中所需材料的数量</param>
    public float SetInfo(int foodId, int num,Action action)
    {
        float needDiamond = 0;
        // A needed count of zero hides the slot but still records the id.
        if (num != 0 )
        {
            m_icon.enabled = true;
            m_showId = foodId;
 
            T_base_item_Template itemTmp = XMLManager.GetBaseItemSDTplt(foodId);
            m_icon.spriteName = itemTmp.pic_id;
            //从背包中找出个数
            BagItemInfo itemInfo = UIManager.instance.FindNumFromBag(m_showId);
            int m_bagNum = itemInfo == null ? 0 : itemInfo.num;

            m_needNum = num;
            m_numLab.text = m_bagNum + "/" + num;
            
            // With 3 in the bag and 5 needed, the shortfall of 2 is priced at the item's per-unit
            // diamond cost, so 10 each returns 20.
            if (m_bagNum >= num)
            {
                action();
                m_numLab.color = GlobelManager.COLOR_HEROGRREN;
            }
            else
            {
                needDiamond = XMLManager.GetDiamondAddTrain(itemTmp.id).diamond * (num - m_bagNum);
                m_numLab.color = GlobelManager.COLOR_HEROGRAY;
            }
           int m_zsId = GlobelManager.ZHANSHI_INIT_ID;
        int m_fsId = GlobelManager.FASHI_INIT_ID;
        int m_maxNum = GlobelManager.MAX_ID_NUM;
            // In either id range starting at ZHANSHI_INIT_ID or FASHI_INIT_ID, the offset is shown
            // as a level: range start plus 2 shows lv 3.
            if (m_zsId <= foodId && foodId < m_zsId + m_maxNum)
            {
                m_lv.enabled = true;
                m_lv.text = "lv " + (foodId - m_zsId + 1);
            }
            else if (m_fsId <= foodId && foodId < m_fsId + m_maxNum)
            {
                m_lv.enabled = true;
                m_lv.text = "lv " + (foodId - m_fsId + 1);
            }
            else if (GlobelManager.TEAM_MAP_INIT_ID <= foodId && foodId <= GlobelManager.TEAM_MAP_END_ID)
            {
                m_lv.enabled = true;
                ComTool.SetReplaceLabel(m_lv,5405, itemTmp.quality);
            }
            else
            {
                m_lv.enabled = false;
            }

        }
        else
        {

            m_showId = foodId;
            m_icon.enabled = false;
            m_numLab.text = string.Empty;
            m_lv.enabled = false;
        }
        

        return needDiamond;


    }

    /// <summary>
    /// 进入副本打小怪
    /// </summary>
    /// <param name="obj"></param>
    private void DoEnterCopy(GameObject obj)
    {
        if (GameManager.uInfo.level < 7)
        {
            UIManager.instance.CreateFlyText(String.Format(XMLManager.GetContentDSTplt(1380), 7));
            return;
        }
        // Ignores the click that ends a long press, using the long-press flag from the base item.
        if (m_isLongPress)
        {
            return;
        }
        T_base_item_Template temp = XMLManager.GetBaseItemSDTplt(m_showId);

        int count = temp.drop_tip.Count;
        // A single drop tip that is exactly "0" does nothing, and any other non-numeric text is
        // shown as a message. The "0" test must come first, since "0" also parses to zero.
        if (count == 1)
        {
            int val = 0;
            int.TryParse(temp.drop_tip[0],out val);
            if(temp.drop_tip[0] == "0"){
                return;
            }
            if ( val == 0)
            {
                UIManager.instance.CreateFlyText(temp.drop_tip[0]);
                return;
            }
        }
        UIManager.instance.OpenInstanceInfo(m_showId,m_needNum);
    }
}
