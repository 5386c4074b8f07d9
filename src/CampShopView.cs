/*
 * Shop page that lists camp shop entries and shows the held count of item 288. InitPage builds the
 * entries once from the store table, keeping only items that also appear in
 * GameManager.instrance.m_FBShopItemList. Later calls to InitPage only recolor the entries for the
 * current balance. While the view is enabled, it listens for the shop item event, which opens a
 * display panel and refreshes the balance and the entry colors.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampShopView : View
{
    private UITable m_parent;
    private GameObject m_Mask;
    private UILabel m_itemName;
    private GameObject m_IconItem;

    private UIScrollBar scrollBar;

    private UILabel m_num;

    private int m_Price;
    List<CampShopItem> m_CampShopList = new List<CampShopItem>();
    void Awake()
    {
        m_parent = transform.FindChild("Anchro_bottom/CampShop/Table").GetComponent<UITable>();
        scrollBar = transform.FindChild("scrollBar").GetComponent<UIScrollBar>();

        m_num = transform.FindChild("Anchor_top/GlorySum").GetComponent<UILabel>();
    }

    void OnEnable()
    {
        // The handler is added here and removed in OnDisable, so only an enabled view reacts to
        // the event.
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampShopItem), GetItemAtturbite);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CampShopItem), GetItemAtturbite);
    }
	// Use this for initialization
	 public override void InitPage ()
	{

        scrollBar.value = 0;

        m_Price = GameManager.instrance.GetItemNum(288);
        m_num.text = m_Price.ToString();

	    // Entries are created only on the first call. Later calls reuse them, so changes to the
	    // store table or the item list after that point do not add entries.
	    if(m_CampShopList.Count==0)
	    {

            foreach (KeyValuePair<int, T_base_battlefield_store_Template> item in XMLManager.baseBattleFieldStore.DataSet)
            {
                for (int i = 0; i < GameManager.instrance.m_FBShopItemList.Count; i++)
                {
                    // One entry is created per matching pair, so a store item that matches two
                    // list entries appears twice. The price comes from the list entry, not from
                    // the store template.
                    if (item.Value.itemId == GameManager.instrance.m_FBShopItemList[i].itemId)
                    {
                        GameObject obj = PoolManager.instrance.GetResource("UI_CampShopItem", m_parent.transform, LayerMask.NameToLayer("UI"));
                        CampShopItem view = obj.GetComponent<CampShopItem>();
                        FBShopItem info = GameManager.instrance.m_FBShopItemList[i];
                        view.Init(info.itemId, info.price,m_Price);
                        m_CampShopList.Add(view);
                        obj = null;
                        view = null;
                        info = null;
                        m_parent.repositionNow = true;
                        scrollBar.value = 0;

                    }


                }


            }
	    }
	    else
	    {
	        for (int i = 0; i < m_CampShopList.Count; i++)
	        {
                m_CampShopList[i].RestShopItemData(m_Price);
	        }
	    }

	}


    private void GetItemAtturbite(params object[] args)
    {
        // Expects at least two int arguments, which are passed on to the display panel.
        UIManager.instance.OpenDisplayPanel(new object[] { ((int)args[0]), ((int)args[1]) }); 
        m_Price = GameManager.instrance.GetItemNum(288);
        m_num.text = m_Price.ToString();
        for (int i = 0; i < m_CampShopList.Count; i++)
        {
            m_CampShopList[i].RestShopItemData(m_Price);
        }
    }
}
