/*
 * Handles five goblin-related server replies on a TcpServer, each registered in the constructor.
 * Every handler builds an empty protobuf message, fills it from the stream through the supplied
 * RuntimeTypeModel, and then branches on the message's type field. Results go into the shared
 * UIManager.instance.m_goblinInfo record and to whichever view is open, picked by uiState and
 * fetched with m_lastPanel.GetComponent. Only the search and shop-buy replies call
 * WaitServier(false); the three sync handlers never touch the wait state. When the matching screen
 * is not open, several sync handlers drop that panel from lastStateList instead of updating a
 * view.
 */
using System.Collections.Generic;

public class GoblinServer : TcpServer {
    public GoblinServer()
    {
        // Each command id is tied to one callback here, so a handler only runs once the
        // constructor has registered it.
        AddCommandHandler(CMD_BACK_GOBLIN_SEARCH, OnReceiveGoblinSearch);
        AddCommandHandler(CMD_BACK_GOBLIN_SHOP_BUY, OnReceiveGoblinShopBuy);
        AddCommandHandler(CMD_BACK_GOBLIN_SYNC_SEARCH, OnReceiveGoblinSyncSearch);
        AddCommandHandler(CMD_BACK_GOBLIN_SYNC_BOSS, OnReceiveGoblinSyncBoss);
        AddCommandHandler(CMD_BACK_GOBLIN_SYNC_SHOP, OnReceiveGoblinSyncShop);
    }
    // 搜索地精BOSS返回
    private void OnReceiveGoblinSearch(ProtoBuf.Meta.RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("搜索地精BOSS返回", "#00ff00");

        selvavel.proto.message.ResGoblinSearchMsg info = new selvavel.proto.message.ResGoblinSearchMsg();
        ser.Deserialize(m, info, info.GetType());

        // The wait time is reset to -1 before the type check, so it is cleared on every search
        // reply.
        UIManager.instance.mineSearchWaitTime = -1;
        // A reply of type 2 gets no reward panel, and neither does any reply that arrives while
        // the mine panel is not open.
        if (info.type != 2 &&
            UIManager.instance.uiState == UIState.UI_MinePanel)
        {
            List<ArenRewardItem> listItem = new List<ArenRewardItem>();
            // Here i holds the entry count and j is the index, so three reward entries give j = 0,
            // 1, 2 and a list of three items.
            for (int i = info.rewardMsg.Count, j = 0; j < i; j++)
            {
                ArenRewardItem tempReward = new ArenRewardItem();
                tempReward.type = (RewardType)info.rewardMsg[j].type;
                tempReward.id = info.rewardMsg[j].itemId;
                tempReward.itemNum = info.rewardMsg[j].num;

                listItem.Add(tempReward);
            }

            // The view is read from m_lastPanel on the assumption that the mine panel shown by
            // uiState is the last panel opened.
            UIManager.instance.m_lastPanel.GetComponent<MineView>().ShowResult(info.type, listItem);
        }

        // This runs after the branch, so the server wait ends even when no result is shown.
        GameManager.instrance.WaitServier(false);
        info = null;
        m = null;
    }

    // 地精商店购买返回
    private void OnReceiveGoblinShopBuy(ProtoBuf.Meta.RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("地精商店购买商品返回", "#00ff00");

        selvavel.proto.message.ResGoblinShopBuyMsg info = new selvavel.proto.message.ResGoblinShopBuyMsg();
        ser.Deserialize(m, info, info.GetType());

        // Only type 1 changes the shop view and raises the reward event; every other type just
        // clears the wait.
        if (info.type == 1)
        {
            UIManager.instance.m_lastPanel.GetComponent<MineShopView>().UpdateInfo(info.goodsInfo.contactId, info.goodsInfo.buyLimit);
            // The event key is the enum member's name as a string, and listeners get itemId, num
            // and type in that order.
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopDiamodItem),
                                            new object[] { info.rewardMsg.itemId, info.rewardMsg.num, info.rewardMsg.type });
        }
        GameManager.instrance.WaitServier(false);
        info = null;
        m = null;
    }

    // 同步搜索信息
    private void OnReceiveGoblinSyncSearch(ProtoBuf.Meta.RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("同步搜索信息", "#00ff00");

        selvavel.proto.message.SyncGoblinSearchInfo info = new selvavel.proto.message.SyncGoblinSearchInfo();
        ser.Deserialize(m, info, info.GetType());

        // Sync messages can arrive with no UI or another screen open; the search info in
        // m_goblinInfo is stored whenever it exists, and the view is only touched on the mine panel.
        if (null != UIManager.instance && null != UIManager.instance.m_goblinInfo)
        {
            // A finished search (type 2) stores the record with type 4 and the log, and type 1
            // stores type 1 with the search info; any other type changes nothing.
            if (info.type == 2)//完成了
            {
                UIManager.instance.m_goblinInfo.type = 4;
                UIManager.instance.m_goblinInfo.logInfo = info.logInfo;

                if (UIManager.instance.uiState == UIState.UI_MinePanel)
                {
                    UIManager.instance.m_lastPanel.GetComponent<MineView>().ShowSearchBtn();
                }
            }
            else if (info.type == 1)
            {
                UIManager.instance.m_goblinInfo.type = 1;
                UIManager.instance.m_goblinInfo.searchInfo = info.searchInfo;

                if (UIManager.instance.uiState == UIState.UI_MinePanel)
                {
                    // The award popup is closed before the search button is refreshed, so the
                    // button redraws without the popup on top.
                    UIManager.instance.m_lastPanel.GetComponent<MineView>().CloseSearchAward();
                    UIManager.instance.m_lastPanel.GetComponent<MineView>().ShowSearchBtn();
                }
            }
        }

        info = null;
        m = null;
    }

    // 同步Boss状态
    private void OnReceiveGoblinSyncBoss(ProtoBuf.Meta.RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("同步boss信息", "#00ff00");

        selvavel.proto.message.SyncGoblinInfo info = new selvavel.proto.message.SyncGoblinInfo();
        ser.Deserialize(m, info, info.GetType());

        if (null != UIManager.instance)
        {
            // An expired boss changes no stored state; the result view opens with code 2 only when
            // the mine panel is showing.
            if (info.type == 1) // 过期
            {
                if (UIManager.instance.uiState == UIState.UI_MinePanel)
                {
                    UIManager.instance.m_lastPanel.GetComponent<MineView>().ShowResult(2, null);
                }
            }
            else if (info.type == 2) // 打赢了
            {
                if (null != UIManager.instance.m_goblinInfo)
                {
                    // The shop info and type 3 are stored before the screen check, so the record
                    // is updated whichever screen is open.
                    UIManager.instance.m_goblinInfo.shopInfo = info.shopInfo;
                    UIManager.instance.m_goblinInfo.type = 3;

                    if (UIManager.instance.uiState == UIState.UI_MineFightPanel)
                    {
                        UIManager.instance.m_lastPanel.GetComponent<MineFightView>().UpdateHitData(0);
                        // With, say, two reward entries the fight view gets DoResult(2, list of
                        // two), and with zero entries it gets DoResult(4, null).
                        int iNum = info.rewardMsg.Count;
                        List<ArenRewardItem> listItem = new List<ArenRewardItem>();
                        if (iNum > 0)
                        {
                            for (int i = 0; i < iNum; i++)
                            {
                                ArenRewardItem tempReward = new ArenRewardItem();
                                tempReward.type = (RewardType)info.rewardMsg[i].type;
                                tempReward.id = info.rewardMsg[i].itemId;
                                tempReward.itemNum = info.rewardMsg[i].num;

                                listItem.Add(tempReward);
                            }

                            UIManager.instance.m_lastPanel.GetComponent<MineFightView>().DoResult(info.type, listItem);
                        }
                        else
                        {
                            UIManager.instance.m_lastPanel.GetComponent<MineFightView>().DoResult(4, null);
                        }
                    }
                    else if (UIManager.instance.uiState == UIState.UI_MinePanel)
                    {
                        UIManager.instance.m_lastPanel.GetComponent<MineView>().ShowSearchBtn();
                    }
                    else
                    {
                        // When neither mine screen is open, the fight panel is removed from
                        // lastStateList, which drops it from the stored screen history.
                        UIManager.instance.lastStateList.Remove(UIState.UI_MineFightPanel);
                    }
                }
            }
            else if (info.type == 3)  // 打输了
            {
                if (UIManager.instance.uiState == UIState.UI_MineFightPanel)
                {
                    UIManager.instance.m_lastPanel.GetComponent<MineFightView>().DoResult(info.type, null);
                }
                else
                {
                    UIManager.instance.lastStateList.Remove(UIState.UI_MineFightPanel);
                }
            }
            else if (info.type == 4) // 打BOSS
            {
                if (UIManager.instance.uiState == UIState.UI_MineFightPanel)
                {
                    // The boss's remaining life is passed on, while a win above passes 0.
                    UIManager.instance.m_lastPanel.GetComponent<MineFightView>().UpdateHitData(info.bosInfo.life);
                }
            }

            // This check sits outside the type branches, so any type can raise it, but only when
            // the attacker id equals the local player's id and the fight panel is open.
            if (info.attackPlayerId == GameManager.uInfo.playerId && UIManager.instance.uiState == UIState.UI_MineFightPanel) // 自己的攻击信息
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateGoblinData),
                                            new object[] { info.kitNum, info.gold });
            }
        }

        info = null;
        m = null;
    }

    // 同步商店货物
    private void OnReceiveGoblinSyncShop(ProtoBuf.Meta.RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("同步地精商店货物", "#00ff00");

        selvavel.proto.message.SyncGoblinShopGodsMsg info = new selvavel.proto.message.SyncGoblinShopGodsMsg();
        ser.Deserialize(m, info, info.GetType());

        if (null != UIManager.instance)
        {
            // Shop updates reach the view only on the shop panel; on any other screen the shop
            // panel is taken out of lastStateList instead.
            if (UIManager.instance.uiState == UIState.UI_MineShopPanel)
            {
                if (info.type == 2)
                {
                    UIManager.instance.m_lastPanel.GetComponent<MineShopView>().UpdateInfo(info.goodsInfo.contactId, info.goodsInfo.buyLimit);
                    // Text 134 comes from the content template table and floats up after the goods
                    // list is updated.
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(134));
                }
                else if (info.type == 3)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(135));
                    if (UIManager.instance.uiState == UIState.UI_MineShopPanel)
                    {
                        UIManager.instance.m_lastPanel.GetComponent<MineShopView>().CloseShop();
                    }
                }
                else
                {
                    // Type 1 and any other type not handled above refresh the goods count with no
                    // floating text.
                    UIManager.instance.m_lastPanel.GetComponent<MineShopView>().UpdateInfo(info.goodsInfo.contactId, info.goodsInfo.buyLimit);
                }
            }
            else
            {
                UIManager.instance.lastStateList.Remove(UIState.UI_MineShopPanel);
            }
        }

        // The locals are set to null at the end of each handler, which makes no difference to any
        // other handler.
        info = null;
        m = null;
    }
}
