/*
 * Shows one score-shop entry and buys it. Init resolves the goods string to an item or equipment
 * template for the icon and name and shows the price. DoBuy sends an exchange request for the
 * entry id, or opens the lottery purchase panel when the player's score is below the price.
 * Pressing the icon calls the base class's ShowMsgTips.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

//积分商店物品

public class IntegralShopItem : ItemBase
{
    UILabel m_nameLab;                              //物品名
    UISprite m_texture;                             //头像
    UILabel m_price;                                //物品价格
    UILabel m_itemNum;                              //物品数量
    UISprite m_BtnObj;                              //物品购买按钮

    int m_NeedPrice;                                //购买物品需要的价格
    int id;

    private void Awake()
    {
        m_nameLab = transform.FindChild("ItemName").GetComponent<UILabel>();
        m_texture = transform.FindChild("Icon").GetComponent<UISprite>();
        m_price = transform.FindChild("Price").GetComponent<UILabel>();
        m_itemNum = transform.FindChild("ItemNum").GetComponent<UILabel>();
        m_BtnObj = transform.FindChild("BuyBg").GetComponent<UISprite>();

        UIEventListener.Get(m_BtnObj.gameObject).onClick = DoBuy;
        UIEventListener.Get(m_texture.gameObject).onPress = ShowMsgTips;
    }

    /// <summary>
    /// 初始化信息
    /// </summary>
    /// <param name="nInfo">N info.</param>
    public void Init(CasinoAwardDataMsg nInfo)
    {
        m_itemNum.enabled = false;
        // item[0] is the template id and item[1] selects the table: 1 for base items, 2 for
        // equipment. Any other kind, or an id missing from its table, leaves the previous icon and
        // name on the row.
        List<int> item = MyTool.GetXmlChild(nInfo.goods);
        if (item[1] == 1)
        {
            if (XMLManager.baseItemDS.HasTemplate(item[0]))
            {
                T_base_item_Template templete = XMLManager.GetBaseItemSDTplt(item[0]);
                SetInfo(templete.pic_id, templete.quality, templete.name, m_NeedPrice);
            }
        }
        else if (item[1] == 2)
        {
            if (XMLManager.baseEquipDS.HasTemplate(item[0]))
            {
                T_base_equip_Template templete = XMLManager.GetBaseEquipDSTplt(item[0]);
                SetInfo(templete.pic, templete.quality, templete.name, m_NeedPrice);
            }
        }
        m_NeedPrice = nInfo.price;
        m_price.text = string.Format(XMLManager.GetContentDSTplt(5443), m_NeedPrice);
        // m_showId is a base-class field; it is set to the template id, not the entry id.
        m_showId = item[0];
        id = nInfo.id;
    }

    /// <summary>
    /// 进行物品购买
    /// </summary>
    /// <param name="obj">Object.</param>
    private void DoBuy(GameObject obj)
    {
        // The score is only compared here, not deducted. The request carries the entry id, not the
        // template id.
        if (GameManager.uInfo.score < m_NeedPrice)
        {
            Debug.Log("积分不够");
            //进入钻石购买界面
            GameObject temp = PoolManager.instrance.GetResource("UI_BuyLotteryPanel", UIManager.instance.uiParent.transform, LayerMask.NameToLayer("UI"));
            temp.GetComponent<BuyLotteryScript>().InitData();
        }
        else
        {
            TcpSend.ReqCasionChangeMsg(id);
            Debug.Log("可以购买积分");

            Debugger.Log("发送可以购买积分id为" + id + "的协议", "#00ff00");
        }

    }

    /// <summary>
    /// 设置物品信息
    /// </summary>
    /// <param name="iconName">Icon name.</param>
    /// <param name="quality">Quality.</param>
    /// <param name="name">Name.</param>
    /// <param name="price">Price.</param>
    private void SetInfo(string iconName, int quality, string name, int price)
    {
        // Only the icon sprite and name label are set; quality and price are not used.
        m_texture.spriteName = iconName;
        m_nameLab.text = name;
    }
}
