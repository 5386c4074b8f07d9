/*
 * Handles four world tree responses from the server, each registered against its command id in the
 * constructor. Each handler deserializes its protobuf message with the model it is given, writes
 * results into UIManager.instance.worldTreeInfo and GameManager.uInfo, refreshes the current panel
 * or raises a NotifyManager event, and then clears the wait-for-server state. The show response
 * builds worldTreeInfo from scratch through GetWorldTreeMsg. The operation and auto-gain handlers
 * read that object without a null check, so they expect a show response to have set it first.
 */
using System;
using selvavel.proto.message;

public class WorldTreeServer : TcpServer
{
    public WorldTreeServer ()
        : base()
    {
        AddCommandHandler(CMD_BACK_WORLD_TREE_SHOW, OnReceiveWorldTreeShow);
        AddCommandHandler(CMD_BACK_WORLD_TREE_OPERATION, OnReceiveWorldTreeOperation);
        AddCommandHandler(CMD_BACK_WORLD_TREE_GAIN, OnReceiveWorldTreeGain);
        AddCommandHandler(CMD_BACK_WWORLD_TREE_AUTO_GAIN, OnReceiveOpenAutoWorldTreeGain);
    }

    private void OnReceiveWorldTreeShow(ProtoBuf.Meta.RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        // With no previous UI state recorded, the message is dropped before deserializing, and the
        // WaitServier(false) call at the end is skipped too.
        if (UIManager.instance.lastStateList.Count == 0)
        {
            return;
        }
        Debugger.Log("接收世界之树信息", "#00ff00");
        ResWorldTreeShow msg = new ResWorldTreeShow();
        ser.Deserialize(m, msg, msg.GetType());
        UIManager.instance.worldTreeInfo = GetWorldTreeMsg(msg);
        GameManager.uInfo.gainTime = msg.gainTime;
        // The request type chooses the follow-up: ReqNull only updates the red flag and button
        // tips, Hall opens a panel, and any other value just stores the data.
        if (UIManager.instance.m_worldTreeReqType == ActivityRequestType.ReqNull)
        {
            // A gainTime of zero or less sets the red flag; a positive time does not clear it
            // here.
            if (msg.gainTime <= 0)
            {
                UIManager.instance.m_worldTreeRedFlag = true;
            }
            NotifyManager.RaiseEventHandle(
                                Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip),
                                BtnTipStyle.BtnWorldTree);
            NotifyManager.RaiseEventHandle(
                Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip),
                BtnTipStyle.BtnGainPanel);
        }
        else if (UIManager.instance.m_worldTreeReqType == ActivityRequestType.Hall)
        {
            /*查看好友信息*/
            if (UIManager.instance.uiState == UIState.UI_FriendPanel && UIManager.instance.worldTreeInfo.friendId > 0)
            {
                // The friend's tree opens only on the friend panel when the data belongs to a
                // friend (friendId above 0); otherwise the player's own tree panel is shown.
                NotifyManager.RaiseEventHandle(
                    Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenFriendWorldTree));
            }
            else
            {
                // In the special guide at path index 4, the state history is cut down to its first
                // entry before the panel opens; the empty-list check at the top keeps index 0
                // valid.
                if(GuideManager.instance.m_OpebSpecialGuide && GuideManager.instance.SpecialpathIndex == 4){
                    UIState uistate = UIManager.instance.lastStateList[0];
                    UIManager.instance.lastStateList.Clear();
                    UIManager.instance.lastStateList.Add(uistate);
                }
                UIManager.instance.SetState(UIState.UI_WorldTreePanel, false);

            }
        }

        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;

    }

    private void OnReceiveWorldTreeOperation(ProtoBuf.Meta.RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("接收世界之树操作(升级和祝福)", "#00ff00");
        ResUpWorldTreeLevel msg = new ResUpWorldTreeLevel();
        ser.Deserialize(m, msg, msg.GetType());
        if (msg.type == 1)
        {
            /*升级世界之树*/
            UIManager.instance.worldTreeInfo.gainMagicStore = msg.gainMagicStore;
            UIManager.instance.worldTreeInfo.gainDiamond = msg.gainDiamond;
            UIManager.instance.worldTreeInfo.gainEssence = msg.gainEssence;
            GameManager.instrance.PlaySound("Shushengji");
            UIManager.instance.worldTreeInfo.treeLv = msg.worldTreeLv;
            GameManager.uInfo.worldTreeLevel = msg.worldTreeLv;
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(896));

            // The argument 0 marks an upgrade; the gain handler raises the same event with 1.
            NotifyManager.RaiseEventHandle(
                Enum.GetName(typeof(FunctionAction), FunctionAction.Action_WorldTreeLvUp),
                0);
        }
        else
        {
            /*祝福世界之树*/
            GameManager.instrance.PlaySound("Shuzhufu");
            T_base_config_Template bTemp = XMLManager.GetBaseConfigDSTplt("blessFunction");
            // Minutes are the stored gainTime divided by 60 with integer truncation, capped at
            // config_value[1], e.g. gainTime 3000 gives 50, and with a cap of 30 gives 30.
            int time = UIManager.instance.worldTreeInfo.gainTime / 60 > bTemp.config_value[1] ? bTemp.config_value[1] :
                UIManager.instance.worldTreeInfo.gainTime / 60;
            // The bless amount grows with past blessings: config_value[0] + config_value[2] *
            // blessCount, e.g. 10 + 5 * 2 = 20; it is shown as 0 when isFreeBless is 0.
            int bless = bTemp.config_value[0] + bTemp.config_value[2] * UIManager.instance.worldTreeInfo.blessCount;
            if (UIManager.instance.worldTreeInfo.isFreeBless == 0)
            {
                bless = 0;
            }

            // Both numbers use the values from before this response, so the text must be built
            // before gainTime and blessCount are updated below.
            UIManager.instance.CreateFlyText(
				string.Format(XMLManager.GetContentDSTplt(933),
                              bless,
                              time));

            UIManager.instance.worldTreeInfo.gainTime = msg.overplusTime;
            GameManager.uInfo.gainTime = msg.overplusTime;
            UIManager.instance.worldTreeInfo.blessCount++;

            NotifyManager.RaiseEventHandle(
                Enum.GetName(typeof(FunctionAction), FunctionAction.Action_WorldTreeBless));
            // Set after the event is raised, so listeners still see the previous isFreeBless
            // value.
            UIManager.instance.worldTreeInfo.isFreeBless = 1;
        }
        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        // isWaitReceive and the wait indicator are reset for both operation types.
        if(GameManager.instrance.isWaitReceive){
            GameManager.instrance.isWaitReceive = false;
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    private void OnReceiveWorldTreeGain(ProtoBuf.Meta.RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("接收世界之树收获", "#00ff00");
        ResWorldTreeGain msg = new ResWorldTreeGain();
        ser.Deserialize(m, msg, msg.GetType());
        // uInfo.gainTime is updated on every response, even when the UI part below is skipped.
        GameManager.uInfo.gainTime = msg.gainTime;
        if (UIManager.instance.worldTreeInfo != null)
        {
            if (UIManager.instance.uiState == UIState.UI_FriendPanel
                || UIManager.instance.uiState == UIState.UI_WorldTreePanel)
            {
                // Result 1 applies the gain, 0 shows a failure text, and any other result changes
                // no tree data.
                if (msg.result == 1)
                {
                    GameManager.instrance.PlaySound("Shushengji");

                    // magic, diamond and essence go to the own-tree panel refresh; lastMagic is
                    // the amount shown when the harvest came from a friend's tree.
                    int lastMagic = msg.gainMagicStore;
                    int magic = msg.magic_store;
                    int diamond = msg.diamond;
                    int essence = msg.essence;
                    UIManager.instance.worldTreeInfo.transmigrate = msg.transmigrate;
                    UIManager.instance.worldTreeInfo.gainTime = msg.gainTime;
                    UIManager.instance.worldTreeInfo.gainDiamond = msg.gainDiamond;
                    UIManager.instance.worldTreeInfo.gainEssence = msg.gainEssence;
                    UIManager.instance.worldTreeInfo.gainMagicStore = msg.gainMagicStore;
                    GameManager.instrance.friendGainWTNum = msg.gainNum;
                    if (msg.friendId > 0)
                    {
                        UIManager.instance.CreateFlyText(
                          string.Format(XMLManager.GetContentDSTplt(895), lastMagic));

                    }
                    if (UIManager.instance.uiState == UIState.UI_FriendPanel)
                    {
                        NotifyManager.RaiseEventHandle(
                            Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshFriendWorldTree));
                    } else {
                        UIManager.instance.m_lastPanel.GetComponent<View>().RefreshPage(0, magic, essence, diamond);
                    }

                    NotifyManager.RaiseEventHandle(
                        Enum.GetName(typeof(FunctionAction), FunctionAction.Action_WorldTreeLvUp),
                        1);
                }
                else if (msg.result == 0)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(848));
                }
                // On the friend panel the friend data is requested from the server again instead
                // of re-initializing the page; this runs for every result value.
                if (UIManager.instance.uiState == UIState.UI_FriendPanel)
                {
                    TcpSend.ReqShowFriendInfo();
                } else {
                    UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                }
            }
        }
        // Runs even when the UI block was skipped, so the wait state is cleared on every path.
        if(GameManager.instrance.isWaitReceive){
            GameManager.instrance.isWaitReceive = false;
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    private void OnReceiveOpenAutoWorldTreeGain(ProtoBuf.Meta.RuntimeTypeModel ser, System.IO.MemoryStream m)
    {
        Debugger.Log("接收开启世界树自动收取返回", "#00ff00");
        ResOpenAutoWorldTreeGain msg = new ResOpenAutoWorldTreeGain();
        ser.Deserialize(m, msg, msg.GetType());
        // Only autoLeftTime changes; worldTreeInfo and m_lastPanel must already be set.
        UIManager.instance.worldTreeInfo.autoLeftTime = msg.autoLeftTime;
        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2015));
        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        if(GameManager.instrance.isWaitReceive){
            GameManager.instrance.isWaitReceive = false;
        }
        GameManager.instrance.WaitServier(false);
        msg = null;
        m = null;
    }

    private WorldTreeInfo GetWorldTreeMsg(ResWorldTreeShow msg)
    {
        // A fresh object replaces any earlier one, so values changed locally since, such as the
        // incremented blessCount, are overwritten by the server's. fightCapacity maps to
        // friendPower and activityTime to activeTime.
        return new WorldTreeInfo
        {
            blessCount = msg.blessCount,
            gainTime = msg.gainTime,
            treeLv = msg.worldTreeLv,
            transmigrate = msg.transmigrate,
            friendId = msg.friendId,
            friendPower = msg.fightCapacity,
            activeTime = msg.activityTime,
            isFreeBless = msg.isFreeBless,
            gainDiamond = msg.gainDiamond,
            gainEssence = msg.gainEssence,
            gainMagicStore = msg.gainMagicStore,
            autoLeftTime = msg.autoLeftTime,
        };
    }
}
