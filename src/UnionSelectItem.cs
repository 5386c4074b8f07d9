/*
 * Shows one practice tier card for a guild practice screen, with its time, experience, reward
 * kinds and price, and sends the practice request when clicked. Awake caches labels, hides the
 * optional ones and looks up the level that unlocks this tier. ShowSelectType loads the tier
 * template into tempInfo and calls ShowInfo, which sets the unlock state and price label from the
 * player's current practice level. ClickPratise relies on the isOpen and tempInfo values left by
 * those calls, so ShowSelectType must run before the first click.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnionSelectItem : MonoBehaviour {

    /// <summary>
    /// Values 1 to 4 serve as the practice template id and are compared with opFunction[1] of the
    /// level templates.
    /// </summary>
    public enum PratiseType{
        Normal = 1,
        Middle= 2,
        Advance= 3,
        Special= 4,
    }
    public PratiseType mType;

    UILabel mName;
    UILabel mNeedTime; 
    UILabel mGetExp;

    UILabel closeLab;
    UILabel normalLab;
    UILabel goldLab;
    UILabel diamondLab;

    UILabel[] itemList = new UILabel[3];

    GameObject ItemObj;
    GameObject btnClose;

    UIGrid itemGrid;

    UISprite btn;

    bool isOpen = false;              //是否开启

    T_base_practice_Template tempInfo;

    /// <summary>
    /// Level shown in the locked message; it stays 0 if no level template names this tier.
    /// </summary>
    int openLevel;

    void Awake()
    {
        mName = transform.FindChild("name").GetComponent<UILabel>();
        mNeedTime = transform.FindChild("needTime").GetComponent<UILabel>();
        mGetExp = transform.FindChild("getExperise").GetComponent<UILabel>();

        closeLab = transform.FindChild("Btn/close/openNotice").GetComponent<UILabel>();
        normalLab = transform.FindChild("Btn/normal").GetComponent<UILabel>();
        goldLab = transform.FindChild("Btn/gold").GetComponent<UILabel>();
        diamondLab = transform.FindChild("Btn/diamond").GetComponent<UILabel>();

        itemGrid = transform.FindChild("Item/ItemList").GetComponent<UIGrid>();
        itemList[0] = itemGrid.transform.FindChild("0").GetComponent<UILabel>();
        itemList[1] = itemGrid.transform.FindChild("1").GetComponent<UILabel>();
        itemList[2] = itemGrid.transform.FindChild("2").GetComponent<UILabel>();

        ItemObj = transform.FindChild("Item").gameObject;
        btnClose = transform.FindChild("Btn/close").gameObject;
        btn = transform.FindChild("Btn").GetComponent<UISprite>();
        goldLab.gameObject.SetActive(false);
        diamondLab.gameObject.SetActive(false);
        closeLab.gameObject.SetActive(false);
        normalLab.gameObject.SetActive(false);
        itemList[0].gameObject.SetActive(false);
        itemList[1].gameObject.SetActive(false); 
        itemList[2].gameObject.SetActive(false);
        UIEventListener.Get(btn.gameObject).onClick = ClickPratise;

        // Takes the first level template, in the dictionary's enumeration order, whose
        // opFunction[1] equals this tier, so mType must already hold its value when Awake runs.
        foreach (KeyValuePair<int, T_base_practice_level_Template> temp in XMLManager.basePracticeLevel.DataSet)
        {
            if (temp.Value.opFunction[1] == (int)mType)
            {
                openLevel = temp.Value.level;
                break;
            }
        }
    }

    public void ShowSelectType()
    {
        // Price labels are cleared on every call, so only the one ShowInfo picks stays visible.
        goldLab.gameObject.SetActive(false);
        diamondLab.gameObject.SetActive(false);
        closeLab.gameObject.SetActive(false);
        normalLab.gameObject.SetActive(false);

        tempInfo = XMLManager.GetBasePractice((int)mType);
         // The four cases differ only in the name text id; time, experience and reward rows come
         // from the same template fields.
         switch (mType)
        {
            case PratiseType.Normal: 
                mName.text = XMLManager.GetContentDSTplt(1706);       //修炼-普通
                ComTool.SetReplaceLabel(mNeedTime, 1446, tempInfo.costTime.ToString());
                mGetExp.text = tempInfo.exp.ToString();
                ShowInfo(tempInfo);
                break;
            case PratiseType.Middle:
                mName.text = XMLManager.GetContentDSTplt(1707);       //修炼-中级
                ComTool.SetReplaceLabel(mNeedTime, 1446, tempInfo.costTime.ToString());
                mGetExp.text = tempInfo.exp.ToString();
                ShowInfo(tempInfo);
                break;
            case PratiseType.Advance:
                mName.text = XMLManager.GetContentDSTplt(1708);       //修炼-高级
                ComTool.SetReplaceLabel(mNeedTime, 1446, tempInfo.costTime.ToString());
                mGetExp.text = tempInfo.exp.ToString();
                ShowInfo(tempInfo);
                break;
            case PratiseType.Special:
                mName.text = XMLManager.GetContentDSTplt(1709);
                ComTool.SetReplaceLabel(mNeedTime, 1446, tempInfo.costTime.ToString());
                mGetExp.text = tempInfo.exp.ToString();
                ShowInfo(tempInfo);
                break;
        }        
    }

    void ShowInfo(T_base_practice_Template tt)
    {
        // Reward rows are only switched on here; Awake is where they start hidden.
        bool isHaveItem = false;                //控制可不可出现物品

        if (tt.awardsId != 0)
        {      //物品奖励
            itemList[0].gameObject.SetActive(true);
            itemList[0].text = XMLManager.GetContentDSTplt(1710);
            isHaveItem = true;
        }
        // The skill row is hidden only for a list holding exactly one zero: [0] hides it, while
        // [0, 5] or an empty list shows it.
        if (tt.skillWeight.Count != 1 || (tt.skillWeight.Count == 1 && tt.skillWeight[0] != 0))
        {               //技能奖励
            itemList[1].gameObject.SetActive(true);
            itemList[1].text = XMLManager.GetContentDSTplt(1711);
            isHaveItem = true;
        }
        // Soul rewards need at least two weight entries to show.
        if (tt.soulWeight.Count > 1)
        {                //战魂奖励
            itemList[2].gameObject.SetActive(true);
            itemList[2].text = XMLManager.GetContentDSTplt(1712);
            isHaveItem = true;
        }             
        ItemObj.SetActive(isHaveItem);      //物品显示开关            

        T_base_practice_level_Template curTempInfo = XMLManager.GetPracticeLevel(GameManager.instrance.practiceLevel);
        // Reset to white first, so a card that was locked and is now open loses its black tint.
        btn.color = Color.white;
        // A tier is open when the current level's opFunction[1] is at least its number; for
        // example, 2 opens Normal and Middle but not Advance.
        if (curTempInfo.opFunction[1] >= (int)mType)
        {       //是否达到了开启的等级
            isOpen = true;
            btn.enabled = true;
            closeLab.gameObject.SetActive(false);
            btnClose.gameObject.SetActive(false);

            // Gold wins over diamond: cost [100, 50] shows only the gold price 100, and fewer than
            // two entries or two zeros show the free label.
            if (tt.cost.Count > 1)
            {
                if (tt.cost[0] != 0)
                {
                    goldLab.gameObject.SetActive(true);
                    goldLab.text = tt.cost[0].ToString();
                }
                else if (tt.cost[1] != 0)
                {
                    diamondLab.gameObject.SetActive(true);
                    diamondLab.text = tt.cost[1].ToString();
                }
                else
                {
                    normalLab.gameObject.SetActive(true);
                }
            }
            else {
                normalLab.gameObject.SetActive(true);
            }
        }
        else
        {
            isOpen = false;
            btn.enabled = false;
            btnClose.gameObject.SetActive(true);
            closeLab.gameObject.SetActive(true);
            // Text 1713 is filled with the unlock level found in Awake.
            ComTool.SetReplaceLabel(closeLab, 1713, openLevel);
            btn.color = Color.black;
        }        
    }

    void ClickPratise(GameObject obj)
    {
        // Gold is checked before diamond; either shortfall shows a tip whose confirm action leads
        // to the matching top-up screen, and no practice request is sent.
        if (isOpen)
        {
            // Cost lists with fewer than two entries are treated as free, matching ShowInfo.
            if (tempInfo.cost.Count > 1 && tempInfo.cost[0] != 0 && tempInfo.cost[0] > GameManager.uInfo.gold)
            {     //金币不足
                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(707), () =>
                {      //提示：金币不足，是否立即前往商店添加金币
                    UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);                                
                });
              
                return;
            }
            // Reached only when gold is enough or not charged; the tip's action closes the guild
            // sub-window, opens recharge and, if that panel has a RechargeView, sets its target to
            // 0.
            if (tempInfo.cost.Count > 1 && tempInfo.cost[1] != 0 && tempInfo.cost[1] > GameManager.uInfo.diamond)
            {    //钻石不足
                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () =>{
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false);                    //钻石UI开
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>()) {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);           //跳到普通充值目标界面
                    }
                });             
                return;
            }
            // The tier number goes to the practice view, which sends the request.
            UnionExperiseView.Instance.SendPratise((int)mType);
        }
        else
        {
            // A locked tier only shows a floating notice; no request is sent.
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1136));          //未开启
        }
    }
}
