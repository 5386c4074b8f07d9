/*
 * Shows a nine-node grid whose progress is one counter, currHeart, split into a node position
 * (currId = currHeart % 9) and a line (lineId = currHeart / 9). It sums the attribute bonuses of
 * the unlocked nodes and shows the selected node's current and next values. It also picks between
 * the upgrade button and the diamond button by how much of item 284 the player holds. InitPage
 * loads state and calls Init, and ClickUphero sends the upgrade request. RefreshPage handles the
 * result: it plays effects, then either redraws after 0.7 s or, when a line of nine completes,
 * runs ShowReward, ReturnItem1Effect and PlayReturn before Init. canClick blocks input while these
 * timed steps run.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using selvavel.proto.message;
using UnityEngine;

#endregion

public class AbyssHeartView : View
{
    /// <summary>
    /// Bonus totals keyed first by the template's type and then by attribute key; Init rebuilds it
    /// and ShowAddAttribute prints one label per inner entry.
    /// </summary>
    private readonly Dictionary<int, Dictionary<string, int>> addAtt = new Dictionary<int, Dictionary<string, int>>();
    private readonly UILabel[] addAttributeLab = new UILabel[9];
    private readonly UISprite[] icons = new UISprite[9];
    private readonly UILabel[] iconLevel = new UILabel[9];
    private readonly TweenAlpha[] iconColor = new TweenAlpha[9];
    private readonly GameObject[] lineEffects = new GameObject[8];
    private GameObject abyssAirTip;
    private UILabel attributeName;
    /// <summary>
    /// Cleared when an upgrade result arrives and set again by ShowReward or PlayReturn, so icon
    /// and upgrade clicks are ignored while effects play.
    /// </summary>
    private bool canClick = true;
    private int currHeart;
    private int currId;
    private UILabel currLevelLab;
    private GameObject lightBig;
    private GameObject lightSmall;
    private int lineId;
    private UITable LabelParent;
    private int mapMaxId;
    private Transform mapParent;
    private UILabel needCostLab;
    private AddDiamondTrainBtn m_nextBreakBtn2;
    private float needDiamondNum;
    private int needVipLv;
    private UILabel nextAttributeLab;
    private UILabel totalAirLab;
    private UILabel currAttributeLab;
    private GameObject smallPopEffect;
    private GameObject bigPopEffect;
    private GameObject selectSmallEffect;
    private GameObject shuaxinEffect;
    private GameObject selectEffect;
    private UISprite upBtn;

    /// <summary>
    /// Set by Init and ShowIconAtt, then read by ClickUphero to refuse the request.
    /// </summary>
    private bool isMax;
    private bool isAirEnough;

    /// <summary>
    /// Together with lastNum and newNum, holds the label texts captured just before the upgrade
    /// request, so the reward popup can show the old and new values after the labels have been
    /// redrawn.
    /// </summary>
    private string nameTemp;

    private string lastNum;

    private string newNum;
    /// <summary>
    /// True after a level-up that completed a line, while any currHeart other than 180 is shown; it
    /// picks the fade-back path in RefreshPage and ShowReward.
    /// </summary>
    private bool shallReturn;
    /// <summary>
    /// Index of the next icon PlayReturn fades, counting down from 8.
    /// </summary>
    private int fadeIndex;

    /// <summary>
    /// Caches labels, buttons and effects by child path, then fills the icon, line and bonus-label
    /// arrays in child order. The arrays have fixed sizes of nine, eight and nine.
    /// </summary>
    private void Awake()
    {
        totalAirLab = transform.FindChild("Right/firePoint").GetComponent<UILabel>();
        currAttributeLab = transform.FindChild("Right/currAttribute").GetComponent<UILabel>();
        nextAttributeLab = transform.FindChild("Right/nextAttribute").GetComponent<UILabel>();
        needCostLab = transform.FindChild("Right/Button/Label").GetComponent<UILabel>();
        currLevelLab = transform.FindChild("Right/fillAttribute").GetComponent<UILabel>();
        attributeName = transform.FindChild("Right/attribute").GetComponent<UILabel>();

        upBtn = transform.FindChild("Right/Button").GetComponent<UISprite>();

        lightSmall = transform.FindChild("Fx_Ui_ShenYuanDianLiang").gameObject;
        lightBig = transform.FindChild("Fx_Ui_ShenYuanZhongDian").gameObject;

        smallPopEffect = transform.FindChild("Fx_Ui_ShenYuanBaoKai").gameObject;
        bigPopEffect = transform.FindChild("Fx_Ui_ShenYuanBaoKai2").gameObject;
        selectSmallEffect = transform.FindChild("Fx_Ui_ShenYuanXuanZhong").gameObject;

        shuaxinEffect = transform.FindChild("Fx_Ui_ShenYuanShaXin").gameObject;

        abyssAirTip = transform.FindChild("Right/airTip").gameObject;

        LabelParent = transform.FindChild("Left/Panel/Table").GetComponent<UITable>();
        mapParent = transform.FindChild("Center");
        m_nextBreakBtn2 = transform.FindChild("Right/BreakupBtn2").GetComponent<AddDiamondTrainBtn>();

        T_base_config_Template k =
                    XMLManager.GetBaseConfigDSTplt("ExploreHeartDiamondNeedVip");
        // Only the first config value is used, as the VIP level that buying with diamonds
        // requires.
        needVipLv = k.config_value[0];

        int num = 0;
        foreach (Transform ii in mapParent)
        {
            icons[num] = ii.GetComponent<UISprite>();
            iconColor[num] = ii.GetComponent<TweenAlpha>();
            // ClickIcon parses each icon's GameObject name as an int, so icons are named by their
            // node number from 1 to 9.
            UIEventListener.Get(ii.gameObject).onClick = ClickIcon;

            iconLevel[num] = ii.GetChild(0).GetComponent<UILabel>();
            num++;
        }

        num = 0;
        
        Transform lineEffectParGo = transform.FindChild("Lines");
        foreach (Transform item in lineEffectParGo)
        {
            lineEffects[num] = item.gameObject;
            num++;
        }

        num = 0;
        foreach (Transform item in LabelParent.transform)
        {
            addAttributeLab[num] = item.GetComponent<UILabel>();
            num++;
        }

        UIEventListener.Get(upBtn.gameObject).onClick = ClickUphero;
        UIEventListener.Get(m_nextBreakBtn2.gameObject).onClick = ClickUphero;
        UIEventListener.Get(transform.FindChild("Right/firePoint/Sprite").gameObject).onPress = PressAir;
    }

    /// <summary>
    /// Only op 1 triggers the level-up flow; for any other op the new currHeart is stored and
    /// nothing is redrawn.
    /// </summary>
    public override void RefreshPage(params object[] args)
    {
        int op = (int)args[0];
        currHeart = (int)args[1];

        if (op == 1)
        {
            canClick = false;
            currId = currHeart % 9;
            lineId = currHeart / 9;
            GameManager.instrance.PlaySound("Shenyuanzhixin");
            ShowLevelUpEffect();

            // ShowLevelUpEffect has just set shallReturn, so this branch depends on running after
            // it.
            if (!shallReturn)
            {
                Invoke("Init", 0.7f);
            }
            else
            {
                // On a completed line, node 9 is highlighted and Init is deferred until PlayReturn
                // has faded the icons back.
                ShowIconAtt(9);
            }


        }
    }

    public override void InitPage(params object[] args)
    {
        ResExploreHeartInfoMsg loc_msg = (ResExploreHeartInfoMsg)args[0];
        currHeart = loc_msg.heartId;
        mapMaxId = loc_msg.mapMaxId;
        shuaxinEffect.SetActive(false);
        Init();
    }

    /// <summary>
    /// Rebuilds the whole page from currHeart and mapMaxId: icon colours and levels, bonus totals,
    /// the selected node, the next-node light, the cost and the button state.
    /// </summary>
    private void Init()
    {
		Debug.LogWarning("Init");
        addAtt.Clear();
        currId = currHeart % 9;
        lineId = currHeart / 9;

        // First line: every unlocked node is at Lv1 and contributes only its base attr_value.
        if (currHeart < 9)
        {
            for (int i = 0; i < 9; i++)
            {
                icons[i].color = i < currHeart ? Color.white : Color.black;
                iconLevel[i].text = i < currHeart ? "Lv1" : "Lv0";

                if (i < currHeart)
                {
                    T_base_exploreheart_Template t =
                        XMLManager.GetExploreHeart(i + 1);
                    if (addAtt.ContainsKey(t.type))
                    {
                        if (addAtt[t.type].ContainsKey(t.attr))
                        {
                            addAtt[t.type][t.attr] += t.attr_value;
                        }
                        else
                        {
                            addAtt[t.type].Add(t.attr, t.attr_value);
                        }
                    }
                    else
                    {
                        Dictionary<string, int> tempDic = new Dictionary<string, int>();
                        tempDic.Add(t.attr, t.attr_value);
                        addAtt.Add(t.type, tempDic);
                    }

                    if (i - 1 >= 0)
                    {
                        lineEffects[i - 1].gameObject.SetActive(true);
                    }
                    else
                    {
                        lineEffects[i].gameObject.SetActive(false);
                    }
                }

                lineEffects[i < lineEffects.Length ? i : lineEffects.Length - 1].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < 9; i++)
            {
                // Nodes before currId are already upgraded on this line. When currHeart is 180,
                // every icon stays lit.
                TweenColor.Begin(icons[i].gameObject, 0.3f, i < currId || currHeart == 180 ? Color.white : Color.black);
                iconLevel[i].text = (i < currId && currId != 0 ? ("Lv" + (lineId + 1).ToString()) : ("Lv" + lineId.ToString()));

                // k is the grow multiplier. For example, currHeart 20 gives currId 2 and lineId 2:
                // nodes 1 and 2 show Lv3 with k = 2, giving attr_value + 2 × grow_value, and the
                // rest show Lv2 with k = 1. With currHeart 18, all nodes show Lv2 with k = 1.
                int k = i < currId && currId != 0 ? lineId : lineId - 1;
                T_base_exploreheart_Template t =
                    XMLManager.GetExploreHeart(i + 1);
                if (addAtt.ContainsKey(t.type))
                {
                    if (addAtt[t.type].ContainsKey(t.attr))
                    {
                        addAtt[t.type][t.attr] += t.grow_value * k + t.attr_value;
                    }
                    else
                    {
                        addAtt[t.type].Add(t.attr, t.grow_value * k + t.attr_value);
                    }
                }
                else
                {
                    Dictionary<string, int> tempDic = new Dictionary<string, int>();
                    tempDic.Add(t.attr, t.grow_value * k + t.attr_value);
                    addAtt.Add(t.type, tempDic);
                }
                if (i - 1 >= 0)
                    lineEffects[i - 1].gameObject.SetActive(i < currId || currHeart == 180);
            }
        }

        ShowAddAttribute();
        // Selects the node that the next upgrade applies to.
        ShowIconAtt(currId + 1);
        ShowNextIcon();

        // The cost depends only on the line (lineId + 1), not on which node is upgraded.
        int initNum = XMLManager.GetBaseHeroexpDSTplt(lineId + 1).heart_need_vlaue;
        needCostLab.text = initNum.ToString();

        int itemNums = GameManager.instrance.GetItemNum(284);
        totalAirLab.text = itemNums.ToString();

        isAirEnough = itemNums >= initNum;
        if (isAirEnough)
        {
            upBtn.gameObject.SetActive(true);
            m_nextBreakBtn2.OnlyShowExtra(initNum);
            m_nextBreakBtn2.SetActive(false, false, false, false);
            needCostLab.color = itemNums >= initNum ? Color.white : Color.red;
        }
        else
        {
            upBtn.gameObject.SetActive(false);
            m_nextBreakBtn2.SetActive(true, false, false, false);
            // The diamond price is the shortfall times the per-item diamond rate; needing 50,
            // holding 30 at rate 2 gives 40.
            m_nextBreakBtn2.SetInfo((initNum - itemNums) * XMLManager.GetDiamondAddTrain(284).diamond, 1, needVipLv, itemNums, initNum);
        }


        // Maxed means the line has reached mapMaxId - 100 and no node of the current line is
        // upgraded. For example, mapMaxId 103 with currHeart 27 (lineId 3, currId 0) is maxed.
        isMax = mapMaxId - 100 <= lineId && currId == 0;
        upBtn.gameObject.SetActive(!isMax && isAirEnough);

        if (isMax)
        {
            m_nextBreakBtn2.SetActive(!isMax, true, false, currHeart == 180);
        }
        currLevelLab.gameObject.SetActive(isMax);

        if (isMax && lineId == GlobelManager.MAX_HEART_NUM)
        {
            currLevelLab.text = XMLManager.GetContentDSTplt(6131);
            m_nextBreakBtn2.SetActive(false, true, false, false);
        }
        else
        {
            // The level label shows mapMaxId - 99 through content 1724.
            ComTool.SetReplaceLabel(currLevelLab, 1724, mapMaxId - 99);
        }
    }

    /// <summary>
    /// Writes one label per type/attribute pair in dictionary order, then hides the rest of the
    /// nine labels.
    /// </summary>
    private void ShowAddAttribute()
    {
        
        int index = 0;
        foreach (KeyValuePair<int, Dictionary<string, int>> kv in addAtt)
        {
            foreach (KeyValuePair<string, int> temp in kv.Value)
            {
                addAttributeLab[index].gameObject.SetActive(true);

                addAttributeLab[index].text = GetAddContent(kv.Key, temp.Key, temp.Value);
                index++;
            }
        }

        for (int i = index; i < 9; i++)
        {
            addAttributeLab[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// selectId is a node number from 1 to 9, and 0 is treated as 1. The method fills the name,
    /// current and next labels and decides whether the upgrade button or the diamond button is
    /// shown for that node.
    /// </summary>
    private void ShowIconAtt(int selectId)
    {
        // With nothing unlocked, current shows 0, next shows the base value, and only node 1 can
        // be upgraded.
        if (currHeart == 0)
        {
            T_base_exploreheart_Template t =
                    XMLManager.GetExploreHeart(selectId == 0 ? 1 : selectId);
            attributeName.text = GetAttributeStr(t.type, t.attr);

            nextAttributeLab.text = GetAttributeType(t.attr, t.attr_value);
            currAttributeLab.text = "0";

            upBtn.gameObject.SetActive(selectId == 1);
            bool loc_isCanUpGrade = selectId == 1;
            int initNum = XMLManager.GetBaseHeroexpDSTplt(lineId + 1).heart_need_vlaue;
            int needNums = initNum;
            int itemNums = GameManager.instrance.GetItemNum(284);
            if (loc_isCanUpGrade)
            {
                if (itemNums >= needNums)
                {
                    upBtn.gameObject.SetActive(true);
                    m_nextBreakBtn2.OnlyShowExtra(needNums);
                    m_nextBreakBtn2.SetActive(false, false, false, false);
                    needCostLab.color = itemNums >= needNums ? Color.white : Color.red;
                }
                else
                {
                    upBtn.gameObject.SetActive(false);
                    m_nextBreakBtn2.SetActive(true, false, false, false);
                    m_nextBreakBtn2.SetInfo((needNums - itemNums) * XMLManager.GetDiamondAddTrain(284).diamond, 1, needVipLv, itemNums, needNums);
                }
            }
            else
            {

                upBtn.gameObject.SetActive(loc_isCanUpGrade);
                m_nextBreakBtn2.SetActive(false, false, false, false);
            }
        }
        else
        {
            T_base_exploreheart_Template t =
                  XMLManager.GetExploreHeart(selectId == 0 ? 1 : selectId);
            attributeName.text = GetAttributeStr(t.type, t.attr);
            if (lineId == 20)
            {
                nextAttributeLab.gameObject.SetActive(false);
            }
            else
            {
                nextAttributeLab.gameObject.SetActive(true);
                // Next value: a node already upgraded on this line uses multiplier lineId + 1, and
                // any other node uses lineId. With currHeart 20, node 1 reads attr_value + 3 ×
                // grow_value and node 5 reads attr_value + 2 × grow_value.
                int addValue = t.attr_value + t.grow_value * (selectId <= currId && currId != 0 ? (lineId + 1) : lineId);
                nextAttributeLab.text = GetAttributeType(t.attr, addValue);
            }
            int addTemp = lineId == 0 && selectId > currId ? 0 : t.attr_value + t.grow_value * (selectId <= currId && currId != 0 ? lineId : lineId - 1);
            currAttributeLab.text = GetAttributeType(t.attr, addTemp);


            isMax = mapMaxId - 100 <= lineId && currId == 0;
			
			
            // Only the node right after currId can be upgraded, and not while currHeart is 180 or
            // the page is maxed.
            bool isCanUpGrade = selectId == currId + 1 && currHeart != 180 && !isMax || (selectId == 1 && currId == 9);
			
			int initNum = XMLManager.GetBaseHeroexpDSTplt(lineId + 1).heart_need_vlaue;
            int needNums = initNum;
            int itemNums = GameManager.instrance.GetItemNum(284);
            bool isAirEnough = itemNums >= needNums;
            if (isCanUpGrade)
            {
                if (isAirEnough)
                {
                    upBtn.gameObject.SetActive(true);
                    m_nextBreakBtn2.OnlyShowExtra(needNums);
                    m_nextBreakBtn2.SetActive(false, false, false, false);
                    needCostLab.color = itemNums >= needNums ? Color.white : Color.red;
                }
                else
                {
                    upBtn.gameObject.SetActive(false);
                    m_nextBreakBtn2.SetActive(true, false, false, false);
                    m_nextBreakBtn2.SetInfo((needNums - itemNums) * XMLManager.GetDiamondAddTrain(284).diamond, 1, needVipLv, itemNums, needNums);
                }
            }
            else
            {
                upBtn.gameObject.SetActive(isCanUpGrade);
                m_nextBreakBtn2.SetActive(false, false, true, false);
            }
        }
        // Turning the effect off and then on restarts it at the new position. Node 9 gets a larger
        // marker.
        selectSmallEffect.SetActive(false);
        selectSmallEffect.transform.position = icons[selectId == 0 ? 0 : selectId - 1].transform.position;
        selectSmallEffect.SetActive(true);
        selectSmallEffect.transform.localScale = selectId == 9 ? new Vector3(1.7f, 1.7f, 1.7f) : Vector3.one;
    }

    /// <summary>
    /// While currHeart is below mapMaxId, the light sits on the next node, using the big light for
    /// node 9; otherwise both lights are hidden.
    /// </summary>
    private void ShowNextIcon()
    {
        if (currHeart < mapMaxId)
        {
            int selectId = currId + 1 > 9 ? 1 : currId + 1;
            if (selectId != 9)
            {
                lightSmall.transform.parent = icons[selectId - 1].transform;
                lightSmall.transform.localPosition = Vector3.zero;
                lightBig.SetActive(false);
                lightSmall.SetActive(true);
            }
            else
            {
                lightBig.transform.parent = icons[selectId - 1].transform;
                lightBig.transform.localPosition = Vector3.zero;
                lightSmall.SetActive(false);
                lightBig.SetActive(true);
            }
        }
        else
        {
            lightSmall.SetActive(false);
            lightBig.SetActive(false);
        }
    }

    private void ShowLevelUpEffect()
    {
        // currId 0 with currHeart above 8 means node 9 just completed a line, for example
        // currHeart 18.
        if (currId == 0 && currHeart > 8)
        {
            smallPopEffect.SetActive(false);
            bigPopEffect.SetActive(false);
            bigPopEffect.transform.parent = icons[8].transform;
            bigPopEffect.transform.localPosition = Vector3.zero;
            bigPopEffect.transform.localScale = Vector3.one;
            bigPopEffect.SetActive(true);

            if (currHeart != 180)
            {
                shallReturn = true;
            }

            fadeIndex = 8;
			// Node 9's label is set right away to the completed line's level.
			iconLevel[8].text = "Lv" + (currHeart / 9).ToString();
            Invoke("ShowShuaXin", 0.5f);
        }
        else
        {
            bigPopEffect.SetActive(false);
            smallPopEffect.SetActive(false);
            // currId - 1 is the node that was just upgraded.
            smallPopEffect.transform.parent = icons[currId - 1].transform;
            smallPopEffect.transform.localPosition = Vector3.zero;
            smallPopEffect.transform.localScale = Vector3.one;
            smallPopEffect.SetActive(true);
            shallReturn = false;
        }
        Invoke("ShowReward", shallReturn ? 0.5f : 1);
    }

    private void ShowShuaXin()
    {
        shuaxinEffect.SetActive(false);
        shuaxinEffect.SetActive(true);
    }

    /// <summary>
    /// The popup text is the captured name, old value, a content string and new value. After a
    /// completed line, ReturnItem1Effect is passed as the popup callback and clicks stay blocked;
    /// otherwise clicks are re-enabled here.
    /// </summary>
    private void ShowReward()
    {
        GameObject winObj =
                       PoolManager.instrance.GetResource("UI_UnionLevelUp", GuideManager.instance.transform);
        if (shallReturn)
        {
            winObj.GetComponent<UnionLevelUp>().SetAbyssHeartInfo(nameTemp + lastNum + XMLManager.GetContentDSTplt(6232) + newNum, ReturnItem1Effect);
        }
        else
        {
            winObj.GetComponent<UnionLevelUp>().SetAbyssHeartInfo(nameTemp + lastNum + XMLManager.GetContentDSTplt(6233) + newNum, null);
            canClick = true;
        }
        bigPopEffect.SetActive(false);
        smallPopEffect.SetActive(false);
    }

    private void ReturnItem1Effect()
    {
        InvokeRepeating("PlayReturn", 0.4f, 0.4f);
    }

    /// <summary>
    /// Called every 0.4 s, it darkens icons from index 8 down to 0 and hides the line leading into
    /// each. On the tenth call, with fadeIndex at -1, it stops repeating, unblocks input and
    /// redraws through Init.
    /// </summary>
    private void PlayReturn()
    {
        if (fadeIndex < 0)
        {
            CancelInvoke("PlayReturn");
            shallReturn = false;
            canClick = true;
            Init();
            return;
        }
        TweenColor.Begin(icons[fadeIndex].gameObject, 0.3f, Color.black);
        Debug.Log(" alpha " + icons[fadeIndex].name);
        if (fadeIndex - 1 >= 0)
        {
            lineEffects[fadeIndex - 1].SetActive(false);
        }

        fadeIndex--;
    }

    private void ClickIcon(GameObject obj)
    {
        if (!canClick)
            return;
        ShowIconAtt(int.Parse(obj.name));
    }

    /// <summary>
    /// Under guide path 10, a click only counts while isDeepHeartClick is true, and waitForClick
    /// then blocks further clicks for one second.
    /// </summary>
    private void ClickUphero(GameObject obj)
    {
        if (!canClick)
            return;
        if (GuideManager.instance.SpecialpathIndex == 10)
        {
            if (!GuideManager.instance.isDeepHeartClick)
                return;

            StartCoroutine(waitForClick());

            UIEventListener.Get(upBtn.gameObject).onClick = null;
            UIEventListener.Get(upBtn.gameObject).onClick = ClickUphero;
        }
        if (isMax)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1725));
        }
        else
        {
            // Label texts are captured before the request because the response redraws them;
            // ShowReward uses these copies.
            newNum = nextAttributeLab.text;
            lastNum = currAttributeLab.text;
            nameTemp = attributeName.text;
            if (isAirEnough)
            {
                TcpSend.ReqExploreHeartUp();
            }
            else
            {
                // When item 284 falls short, the upgrade is paid with diamonds, but only at or
                // above needVipLv and with enough diamonds; otherwise a tip offers the recharge
                // panel.
                if (GameManager.uInfo.vipLv >= needVipLv)
                {
                    // The diamond cost covers the shortfall of item 284 at the per-item diamond
                    // rate.
                    needDiamondNum = (XMLManager.GetBaseHeroexpDSTplt(lineId + 1).heart_need_vlaue - GameManager.instrance.GetItemNum(284)) * XMLManager.GetDiamondAddTrain(284).diamond;
                    if (GameManager.uInfo.diamond >= needDiamondNum)
                    {
                        TcpSend.ReqExploreHeartUp();
                    }
                    else
                    {
                        UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163),
                                      () =>
                                      {
                                          UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                                          if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                                          {
                                              UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                                          }
                                      }, string.Empty, string.Empty, string.Empty, true);
                    }

                }
                else
                {
                    string tip = string.Format(XMLManager.GetContentDSTplt(1224), needVipLv);
                    UIManager.instance.ShowButtonTips(tip,
                                      () =>
                                      {
                                          UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                                          if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                                          {
                                              UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                                          }
                                      }, string.Empty, string.Empty, string.Empty, true);
                }
            }
        }
    }
    private void PressAir(GameObject obj, bool isPress)
    {
        if (isPress)
            abyssAirTip.SetActive(true);
        else
        {
            abyssAirTip.SetActive(false);
        }
    }
    private string GetAddContent(int index, string attr, int addValue)
    {
        return GetAttributeStr(index, attr) + "\n" + GetAttributeType(attr, addValue);
    }

    /// <summary>
    /// 属性名的处理
    /// </summary>
    /// <returns>属性名.</returns>
    /// <param name="tType">属性英文字符串 eg.attackSpeed .</param>
    public string GetAttributeStr(int index, string tType)
    {
        // Attributes without a name template return their raw key. Otherwise the name is content
        // 1672 for type 1 or content 1671 for other types, followed by the template description.
        if (XMLManager.baseFightattrnameDS.HasTemplate(tType))
        {
            string str = XMLManager.GetBaseFightattrnameDSTplt(tType).desc;
            string strpre = string.Empty;
            strpre = index == 1 ? XMLManager.GetContentDSTplt(1672) : XMLManager.GetContentDSTplt(1671);
            strpre += str;
            return strpre;
        }
        return tType;
    }

    /// <summary>
    /// Values whose name contains any of four content strings are tenths of a percent, so 125
    /// becomes "12.5%".
    /// </summary>
    public string GetAttribute(string nameStr, int tValue)
    {
        if (nameStr.Contains(XMLManager.GetContentDSTplt(6132)) || nameStr.Contains(XMLManager.GetContentDSTplt(6133)) || nameStr.Contains(XMLManager.GetContentDSTplt(6134)) || nameStr.Contains(XMLManager.GetContentDSTplt(6135)))
        {
            return (tValue * 0.1f).ToString() + "%";

        }
        else
        {
            return tValue.ToString();
        }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    /// <returns>属性值.</returns>
    /// <param name="tType">属性英文字符串 eg.attackSpeed .</param>
    /// <param name="addValue">added value.</param>
    public string GetAttributeType(string tType, int addValue)
    {
        // The six listed keys are stored in tenths of a percent, so "initAttackPer" with 35 gives
        // "3.5%"; any other key prints the raw number.
        int fightAttributeType = 0;
        switch (tType)
        {
            case "apHp":
                fightAttributeType = 0;
                break;
            case "initHpPer":
                fightAttributeType = 1;
                break;
            case "apAttackSpeedPer":
                fightAttributeType = 1;
                break;
            case "apArpRateCount":
                fightAttributeType = 1;
                break;
            case "apReflectHurtPer":
                fightAttributeType = 1;
                break;
            case "initAttackPer":
                fightAttributeType = 1;
                break;
            case "apDodgeRateCount":
                fightAttributeType = 1;
                break;
            default:
                fightAttributeType = 0;
                break;
        }

        return fightAttributeType == 0 ? addValue.ToString() : (addValue * 0.1f).ToString() + "%";
    }

    /// <summary>
    /// Clears both the guide flag and canClick for one second, then sets both back.
    /// </summary>
    private IEnumerator waitForClick()
    {
        GuideManager.instance.isDeepHeartClick = false;
        canClick = false;
        yield return new WaitForSeconds(1);
        canClick = true;
        GuideManager.instance.isDeepHeartClick = true;

    }

    /// <summary>
    /// If the view is deactivated during waitForClick, that coroutine's last step does not run, so
    /// the guide flag is restored here.
    /// </summary>
    private void OnDisable()
    {
        GuideManager.instance.isDeepHeartClick = true;
    }
}
