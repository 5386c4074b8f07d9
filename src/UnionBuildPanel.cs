/*
 * Shows a guild's four buildings (hall, boss, shop and practice room) with their levels, what the
 * next level gives and what it costs, and sends level-up requests to the server. Awake caches
 * every label and sprite from fixed child paths and wires the buttons. SetInfo must then be given
 * the guild data and the viewer's job before any button is pressed, because the click handlers
 * read the money, costs, levels and message it stores. While enabled, the panel listens for the
 * building-update event and opens a separate level-up panel from it. Closing raises a shared close
 * event instead of hiding the panel directly.
 */
using UnityEngine;

public class UnionBuildPanel : MonoBehaviour {

    UILabel m_money;

    UILabel m_hallLv;
    UILabel m_hallNum;
    UILabel m_hallLevelUpMoney;

    UILabel m_bossLv;
    UILabel m_bossNum;
    UILabel m_bossLevelUpMoney;

    UILabel m_shopLv;
    UILabel m_pratiseLv;

    UILabel m_shopNum;
    UILabel m_pratisNum1;

    UILabel m_shopLevelUpMoney;
    UILabel m_pratiseLevelUpMoney;

    UISprite m_hallLevelUpBtn;
    UISprite m_bossLevelUpBtn;
    UISprite m_shopLevelUpBtn;//商店升级
    UISprite m_pratiseLevelUpBtn;
    GameObject m_closeBtn;


    /// <summary>
    /// Level the next upgrade would reach. It is the current level plus one, or the current level
    /// itself once the building is at the last row of its table, so the later lookups by this level
    /// stay inside the table.
    /// </summary>
    int m_nextHallLv;
    int m_nextBossLv;
    int m_nextShopLv;
    int m_nextPratiseLv;

    /// <summary>
    /// Guild cash copied from the message in SetInfo. Every button colour and click check compares
    /// against this snapshot, not a live value.
    /// </summary>
    int  m_allmoney;

    /// <summary>
    /// Cost of the next level, read from that level's table row. The click handlers compare these
    /// with m_allmoney.
    /// </summary>
    int m_hallUpdateMoney;
    int m_bossUpdateMoney;
    int m_shopUpdateMoney;
    int m_pratiseUpdateMoney;


    UISprite m_bossIcon;
    UISprite m_shopIcon;
    UISprite m_pratiseIcon;//练功房

    UILabel m_bossLevelUpBtnLab;
    UILabel m_shopLevelUpBtnLab;
    UILabel m_pratiseBtnLab;

    /// <summary>
    /// Last guild message given to SetInfo. The boss, shop and practice handlers read its levels,
    /// so it is null until SetInfo has run.
    /// </summary>
    selvavel.proto.message.GangInfoMsg m_info;
    /// <summary>
    /// Viewer's job number. Every upgrade handler refuses values above 2.
    /// </summary>
    int m_myJob;

    void Awake()
    {
        //资金
        m_money = transform.FindChild("Bg/data/Money").GetComponent<UILabel>();

        //大厅
        m_hallLv = transform.FindChild("Bg/data/HallLv").GetComponent<UILabel>();
        m_hallNum = transform.FindChild("Bg/data/HallNum").GetComponent<UILabel>();
        m_hallLevelUpMoney = transform.FindChild("Bg/HallUpdateBtn/HallMoney").GetComponent<UILabel>();
        //boss
        m_bossLv = transform.FindChild("Bg/data/BossLv").GetComponent<UILabel>();
        m_bossNum = transform.FindChild("Bg/data/BossNum").GetComponent<UILabel>();
        m_bossLevelUpMoney = transform.FindChild("Bg/BossUpdateBtn/BossMoney").GetComponent<UILabel>();
        //商店
        m_shopLv = transform.FindChild("Bg/data/ShopLv").GetComponent<UILabel>();
        m_pratiseLv = transform.FindChild("Bg/data/pratiseLv").GetComponent<UILabel>();
        m_shopNum = transform.FindChild("Bg/data/ShopNum").GetComponent<UILabel>();
        m_pratisNum1 = transform.FindChild("Bg/data/pratiseNum1").GetComponent<UILabel>();
        m_shopLevelUpMoney = transform.FindChild("Bg/ShopUpdateBtn/ShopMoney").GetComponent<UILabel>();
        // The practice money label lives under the practice button but keeps the child name
        // ShopMoney, so this path differs from the shop's only in the parent.
        m_pratiseLevelUpMoney = transform.FindChild("Bg/PratiseupdateBtn/ShopMoney").GetComponent<UILabel>();
        //按钮
        m_hallLevelUpBtn = transform.FindChild("Bg/HallUpdateBtn").GetComponent<UISprite>();
        m_bossLevelUpBtn = transform.FindChild("Bg/BossUpdateBtn").GetComponent<UISprite>();
        m_shopLevelUpBtn = transform.FindChild("Bg/ShopUpdateBtn").GetComponent<UISprite>();
        m_pratiseLevelUpBtn = transform.FindChild("Bg/PratiseupdateBtn").GetComponent<UISprite>();

        m_closeBtn = transform.FindChild("Bg/Close").gameObject;

        // Text labels inside three of the buttons. SetInfo sets each to template 765 while its
        // building is at level 0 and to template 422 otherwise; the hall button has no such label.
        m_bossLevelUpBtnLab = m_bossLevelUpBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_shopLevelUpBtnLab = m_shopLevelUpBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_pratiseBtnLab = m_pratiseLevelUpBtn.transform.FindChild("Label").GetComponent<UILabel>();


        //修改icon
        m_bossIcon = transform.FindChild("Bg/BossBg").GetComponent<UISprite>();
        m_shopIcon = transform.FindChild("Bg/ShopBg").GetComponent<UISprite>();
        m_pratiseIcon = transform.FindChild("Bg/PratiseBg").GetComponent<UISprite>();


        UIEventListener.Get(m_hallLevelUpBtn.gameObject).onClick = DoHallUpdate;
        UIEventListener.Get(m_bossLevelUpBtn.gameObject).onClick = DoBossUpdate;
        UIEventListener.Get(m_shopLevelUpBtn.gameObject).onClick = DoShopUpdate;
        UIEventListener.Get(m_pratiseLevelUpBtn.gameObject).onClick = DoPratiseUpdate;
        UIEventListener.Get(m_closeBtn).onClick = DoClose;

        // Clicking the background mask closes the panel the same way as the close button.
        UIEventListener.Get(transform.FindChild("Mask").gameObject).onClick = DoClose;
    }

    void OnEnable()
    {
        // The handler is added only while the panel is enabled and removed in OnDisable with the
        // same key and handler, so a hidden panel does not open the level-up panel.
        NotifyManager.AddEventHandle(FunctionAction.Action_UpdateUnionBuild.ToString(), ShowLevelUpPanel);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(FunctionAction.Action_UpdateUnionBuild.ToString(), ShowLevelUpPanel);
    }

    /// <summary>
    /// Fills every label and button from one guild message. Each building's level is compared with
    /// the row count of its table: below it, the next level and its cost are looked up and the
    /// button is shown; otherwise the button is hidden. A shown button is white when the cash
    /// covers the cost and, for boss, shop and practice, that building is also below the hall
    /// level; otherwise it is black. Example: cash 500, shop level 2, hall level 2 and a next cost
    /// of 300 give black, because the shop may not pass the hall.
    /// </summary>
    public void SetInfo(selvavel.proto.message.GangInfoMsg unionInfo,int job)
    {
        m_info = unionInfo;
        m_allmoney = unionInfo.cash;
        m_myJob = job;

        //会长活副会长，管理员，精英长老，长老返回能升级最大等级
        //大厅
        if (unionInfo.level < XMLManager.baseGangLevel.GetCount())
        {
            m_nextHallLv = unionInfo.level + 1;
            m_hallUpdateMoney = XMLManager.GetGangLevel(m_nextHallLv).upCost;
            m_hallLevelUpBtn.gameObject.SetActive(true);
            if (m_allmoney >= m_hallUpdateMoney)
            {
                m_hallLevelUpBtn.color = Color.white;
            }
            else
            {
                m_hallLevelUpBtn.color = Color.black;
            }
        }
        else
        {
            m_hallLevelUpBtn.gameObject.SetActive(false);
            m_nextHallLv = unionInfo.level;
        }


        //boss大厅
        if (unionInfo.bossLevel < XMLManager.baseGangBossLevel.GetCount())
        {
            m_nextBossLv = unionInfo.bossLevel + 1;
            m_bossUpdateMoney = XMLManager.GetGangBossLevel(m_nextBossLv).upCost;
            m_bossLevelUpBtn.gameObject.SetActive(true);
            if (m_allmoney >= m_bossUpdateMoney&&unionInfo.bossLevel<unionInfo.level)
            {
                m_bossLevelUpBtn.color = Color.white;
            }
            else
            {
                m_bossLevelUpBtn.color = Color.black;
            }
            if (unionInfo.bossLevel == 0)
            {
                m_bossLevelUpBtnLab.text = XMLManager.GetContentDSTplt(765);
            }
            else
            {
                m_bossLevelUpBtnLab.text = XMLManager.GetContentDSTplt(422);
            }
        }
        else
        {
            m_bossLevelUpBtn.gameObject.SetActive(false);
            m_nextBossLv = unionInfo.bossLevel;
        }

        //商店
        if (unionInfo.shopLevel < XMLManager.baseGangShop.GetCount())
        {
            m_nextShopLv = unionInfo.shopLevel + 1;
            m_shopUpdateMoney = XMLManager.GetGangShop(m_nextShopLv).upCost;
            m_shopLevelUpBtn.gameObject.SetActive(true);
            if (m_allmoney >= m_shopUpdateMoney&&unionInfo.shopLevel<unionInfo.level)
            {
                m_shopLevelUpBtn.color = Color.white;
            }
            else
            {
                m_shopLevelUpBtn.color = Color.black;
            }
            if (unionInfo.shopLevel == 0)
            {
                m_shopLevelUpBtnLab.text = XMLManager.GetContentDSTplt(765);
            }
            else
            {
                m_shopLevelUpBtnLab.text = XMLManager.GetContentDSTplt(422);
            }
        }
        else
        {
            m_shopLevelUpBtn.gameObject.SetActive(false);
            m_nextShopLv = unionInfo.shopLevel;
        }

        //练功房  
        if (unionInfo.practiceLevel < XMLManager.basePracticeLevel.GetCount())
        {
            m_nextPratiseLv = unionInfo.practiceLevel + 1;
            // The practice cost comes from the cost field of its own table, while the other three
            // buildings read upCost.
            m_pratiseUpdateMoney = XMLManager.GetPracticeLevel(m_nextPratiseLv).cost;
            m_pratiseLevelUpBtn.gameObject.SetActive(true);
            if (m_allmoney >= m_pratiseUpdateMoney && unionInfo.practiceLevel < unionInfo.level)
            {
                m_pratiseLevelUpBtn.color = Color.white;
            }
            else
            {
                m_pratiseLevelUpBtn.color = Color.black;
            }
            ComTool.SetReplaceLabel(m_pratiseLevelUpMoney, 1260, m_pratiseUpdateMoney);
            if (unionInfo.practiceLevel == 0)
            {
                m_pratiseBtnLab.text = XMLManager.GetContentDSTplt(765);
            }
            else
            {
                m_pratiseBtnLab.text = XMLManager.GetContentDSTplt(422);
            }
        }
        else
        {
            m_pratiseLevelUpBtn.gameObject.SetActive(false);
            m_nextPratiseLv = unionInfo.practiceLevel;
        }


        //资金
        m_money.text = string.Format(XMLManager.GetContentDSTplt(1256),unionInfo.cash);

        //大厅
        m_hallLv.text =string.Format(XMLManager.GetContentDSTplt(1257), unionInfo.level);
        //boss
        m_bossLv.text = string.Format(XMLManager.GetContentDSTplt(1258), unionInfo.bossLevel);
        //商店
        m_shopLv.text = string.Format(XMLManager.GetContentDSTplt(1259), unionInfo.shopLevel);
        //练功房
        m_pratiseLv.text = string.Format(XMLManager.GetContentDSTplt(1700), unionInfo.practiceLevel);

        //大厅满级
        if (unionInfo.level == XMLManager.baseGangLevel.GetCount())
        {
            m_hallNum.text = string.Format(XMLManager.GetContentDSTplt(1268), XMLManager.GetGangLevel(unionInfo.level).menberNum);
        }
        else
        {
            m_hallNum.text = string.Format(XMLManager.GetContentDSTplt(1261), XMLManager.GetGangLevel(unionInfo.level).menberNum, XMLManager.GetGangLevel(m_nextHallLv).menberNum).Replace("\\n", "\n");
        }
        //boss
        if (unionInfo.bossLevel != 0 )
        {
            m_bossIcon.color = Color.white;
            //boss满级
            if (unionInfo.bossLevel == XMLManager.baseGangBossLevel.GetCount())
            {
                m_bossNum.text = string.Format(XMLManager.GetContentDSTplt(1269), XMLManager.GetGangBossLevel(unionInfo.bossLevel).boss.Count);
            }
            else
            {
                m_bossNum.text = string.Format(XMLManager.GetContentDSTplt(1262), XMLManager.GetGangBossLevel(unionInfo.bossLevel).boss.Count, XMLManager.GetGangBossLevel(m_nextBossLv).boss.Count).Replace("\\n", "\n");
            }
        }
        else
        {
            m_bossIcon.color = Color.black;
            m_bossNum.text = string.Format(XMLManager.GetContentDSTplt(1271), XMLManager.GetGangBossLevel(m_nextBossLv).boss.Count);
        }
        //商店
        if (unionInfo.shopLevel != 0)
        {
            m_shopIcon.color = Color.white;
            //商店满级
            if (unionInfo.shopLevel == XMLManager.baseGangShop.GetCount())
            {
                m_shopNum.text = string.Format(XMLManager.GetContentDSTplt(1270), XMLManager.GetGangShop(unionInfo.shopLevel).num);
            }
            else
            {
                m_shopNum.text = string.Format(XMLManager.GetContentDSTplt(1263), XMLManager.GetGangShop(unionInfo.shopLevel).num, XMLManager.GetGangShop(m_nextShopLv).num).Replace("\\n", "\n");
            }
        }
        else
        {
            m_shopIcon.color = Color.black;
            m_shopNum.text = string.Format(XMLManager.GetContentDSTplt(1272), XMLManager.GetGangShop(m_nextShopLv).num);
        }

        //练功房
        m_pratisNum1.gameObject.SetActive(true);
        if (unionInfo.practiceLevel != 0)
        {
            m_pratiseIcon.color = Color.white;
            //练功房满级
            if (unionInfo.practiceLevel == XMLManager.basePracticeLevel.GetCount())
            {
                m_pratisNum1.gameObject.SetActive(false);
                m_pratisNum1.text = ShowExperiseType(1, unionInfo.practiceLevel);
            }
            else
            {
                m_pratisNum1.text = ShowExperiseType(2, unionInfo.practiceLevel).Replace("\\n", "\n");
            }
        }
        else
        {
            m_pratiseIcon.color = Color.black;
            m_pratisNum1.text = ShowExperiseType(3,unionInfo.practiceLevel).Replace("\\n", "\n");
        }

        


       
        // All four cost labels use template 1260 with the stored cost fields.
        m_hallLevelUpMoney.text = string.Format(XMLManager.GetContentDSTplt(1260), m_hallUpdateMoney);
        m_bossLevelUpMoney.text = string.Format(XMLManager.GetContentDSTplt(1260), m_bossUpdateMoney);
        m_shopLevelUpMoney.text = string.Format(XMLManager.GetContentDSTplt(1260), m_shopUpdateMoney);
        m_pratiseLevelUpMoney.text = string.Format(XMLManager.GetContentDSTplt(1260), m_pratiseUpdateMoney);

        // Job 3 and above darkens every button after the per-building colouring, matching the job
        // > 2 refusal in the click handlers.
        if (job >= 3)
        {
            m_hallLevelUpBtn.color = Color.black;
            m_bossLevelUpBtn.color = Color.black;
            m_shopLevelUpBtn.color = Color.black;
            m_pratiseLevelUpBtn.color = Color.black;
        }

    }

    /// <summary>
    /// Sends upgrade request 1 for the hall. Unlike the other three handlers, no other building's
    /// level caps it; only the job and the cash snapshot are checked. A black button still receives
    /// clicks, so these checks repeat the colour rules and answer with flying text instead.
    /// </summary>
    void DoHallUpdate(GameObject go)
    {
        if (m_myJob > 2)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1351));
            return;
        }

        if (m_allmoney >= m_hallUpdateMoney)
        {
            TcpSend.ReqGangUp(1);
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1264));
        }
    }

    /// <summary>
    /// Request 2 upgrades the boss building. It is refused with template 1350 while the boss level
    /// has reached the hall level, and this is checked before the cash.
    /// </summary>
    void DoBossUpdate(GameObject go)
    {
        if (m_myJob > 2)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1351));
            return;
        }
        if(m_info.bossLevel>=m_info.level)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1350));
        }
        else
        {
            if (m_allmoney >= m_bossUpdateMoney)
            {
                TcpSend.ReqGangUp(2);
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1264));
            }
        }

    }

    /// <summary>
    /// Request 3 upgrades the shop, with the same job, hall-level and cash checks in the same order
    /// as the boss handler.
    /// </summary>
    void DoShopUpdate(GameObject go)
    {
        if (m_myJob > 2)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1351));
            return;
        }
        if (m_info.shopLevel >= m_info.level)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1350));
        }
        else
        {
            if (m_allmoney >= m_shopUpdateMoney)
            {
                TcpSend.ReqGangUp(3);
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1264));
            }
        }
    }

    /// <summary>
    /// Request 4 upgrades the practice room, checked the same way against the practice level and
    /// its cost.
    /// </summary>
    void DoPratiseUpdate(GameObject go)
    {
        if (m_myJob > 2)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1351));
            return;
        }
        if (m_info.practiceLevel >= m_info.level)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1350));
        }
        else
        {
            if (m_allmoney >= m_pratiseUpdateMoney)
            {
                TcpSend.ReqGangUp(4);
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1264));
            }
        }
    }

    /// <summary>
    /// Handler for the building-update event. args[0] and args[1] must be boxed ints, or the casts
    /// throw. It takes a UI_UnionLevelUp instance from the pool, parents it under GuideManager's
    /// transform, and passes both values on.
    /// </summary>
    void ShowLevelUpPanel(params object[] args)
    {
        int _resType = (int)args[0];
        int _level = (int)args[1];
        GameObject LevelUpPanel = PoolManager.instrance.GetResource("UI_UnionLevelUp", GuideManager.instance.transform, -1);
        LevelUpPanel.GetComponent<UnionLevelUp>().SetInfo(_resType, _level);
    }

    /// <summary>
    /// Does not hide this object itself; it raises the shared close event for the guild's
    /// second-level panels.
    /// </summary>
    void DoClose(GameObject go)
    {
        NotifyManager.RaiseEventHandle(FunctionAction.Action_CloseGangSecondUI.ToString());
    }

    /// <summary>
    /// Chooses the practice-room description template. Mode 1 means the last level, mode 2 a level
    /// below the last, and any other mode a room not yet built. Mode 2 compares the first
    /// opFunction entry of the current and next level rows: different entries give template 1720,
    /// the same text as full level, and equal entries give 1719. Both rows must exist and have at
    /// least one opFunction entry.
    /// </summary>
    string ShowExperiseType(int tCount,int currLevel)
    {
        if (tCount == 1)
        {
            return XMLManager.GetContentDSTplt(1720);
        }
        else if (tCount == 2)
        {
            T_base_practice_level_Template t1 = XMLManager.GetPracticeLevel(currLevel);
            T_base_practice_level_Template t2 = XMLManager.GetPracticeLevel(currLevel + 1);

            if (t1.opFunction[0] != t2.opFunction[0])
            {
                return XMLManager.GetContentDSTplt(1720);
            }
            else
            {
                return XMLManager.GetContentDSTplt(1719);
            }
        }
        else
        {
            return XMLManager.GetContentDSTplt(1701);
        }
    }
}
