/*
 * Drives one row of the army training screen; the row is identified by the integer name of its
 * GameObject. InitAttribute fills the row from the player's training info. When there is no
 * training info, it shows zeros and the player level at which the row unlocks. Cost and success
 * rate come from the hero exp table at the next training level, while the current level is looked
 * up in GameManager's armyTrainList. The upgrade button sends a training request once gold and
 * player level allow it, and gold update events recolor the cost and button while the row is
 * enabled.
 */
using UnityEngine;

public class ArmyTrainAttributeItem : MonoBehaviour
{
    //兵种属性界面 引用最顶部界面
    UILabel lv;//当前等级
    UILabel attributeLv;//当前属性
    UILabel nextAttributeLv;//下级属性
    UILabel goldNum;//消耗
    UILabel rate;//成功率
    UILabel tip;//解锁提示如在什么等级解锁
    UILabel title;//通过1,2,3.。。获取的文字信息
    UISprite titleIcon;

    T_base_army_train_Template tTrain; //每个兵种训练单独的配置文件的读取
    UISprite trainBtn; //升级按钮
    GameObject m_maxTips;
    bool canClick = false;//哪个兵种训练的升级按钮点击有效
    bool hasData = false;//该兵种拥有训练信息了，按钮可用
    
    /// <summary>
    /// Lets InitAttribute run the lookups itself when it is called before Unity's Awake.
    /// </summary>
    bool hasAwake = false;
    /// <summary>
    /// A value of -1 marks each of these as not yet set. trainLv is the level whose cost is shown
    /// and checked on click, and mOpenLv caches the unlock level.
    /// </summary>
    int trainId = -1;
    int trainLv = -1;
    int mOpenLv = -1;
    int mType = -1;

    private void Awake()
    {
        if (hasAwake)
            return;

        lv = transform.FindChild("Lv").GetComponent<UILabel>();
        attributeLv = transform.FindChild("CurrentAttribute").GetComponent<UILabel>();
        nextAttributeLv = transform.FindChild("nextAttribute").GetComponent<UILabel>();
        goldNum = transform.FindChild("Consume").GetComponent<UILabel>();
        rate = transform.FindChild("Rate").GetComponent<UILabel>();
        tip = transform.FindChild("Tip").GetComponent<UILabel>();
        title = transform.FindChild("Title").GetComponent<UILabel>();
        titleIcon = transform.FindChild("Title/Sprite").GetComponent<UISprite>();
        trainBtn = transform.FindChild("Up").GetComponent<UISprite>();
        m_maxTips = transform.FindChild("MaxTips").gameObject;

        GetTitleName();

        UIEventListener.Get(trainBtn.gameObject).onClick = ClickShowTrain;

        // The GameObject name must parse as an integer. It serves as the default train id and, in
        // GetTitleName, as the army type.
        trainId = int.Parse(gameObject.name);
        hasAwake = true;
    }

    private void OnEnable()
    {
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GoldUpdate), UpdateGold);
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GoldUpdate), UpdateGold);
    }

    /* 1 步兵, 2 骑兵, 3 弓兵, 4 医师, 5 巨兽, 6 战车 */
    void GetTitleName()
    {
        int value = int.Parse(gameObject.name);
        mType = value;
        // The icon sprite is named army_ plus the type. A type outside 1 to 6 leaves the title
        // text as it was.
        titleIcon.spriteName = "army_" + value;
        switch (value)
        {
            case 1:
                title.text = XMLManager.GetContentDSTplt(1148); break;//"步兵攻防";
            case 2:
                title.text = XMLManager.GetContentDSTplt(1149); break;//"骑兵攻防";
            case 3:
                title.text = XMLManager.GetContentDSTplt(1150); break;//"弓兵攻防";
            case 4:
                title.text = XMLManager.GetContentDSTplt(1151); break;//"医师攻防";
            case 5:
                title.text = XMLManager.GetContentDSTplt(1152); break;//"巨兽攻防";
            case 6:
                title.text = XMLManager.GetContentDSTplt(1153); break;//"战车攻防";
        }
    }

    /* 设置训练属性 */
    public void InitAttribute(ArmyTrainsInfo trainInfo, ref bool if_can_train)
    {
        if (!hasAwake)
            Awake();

        if (trainInfo != null)
        {
            hasData = true;
            canClick = true;
            trainId = trainInfo.trainId;
						
						//决定这个部队属性界面上第几个兵种的类型
            T_base_army_train_Template train = XMLManager.GetArmyTrain(trainInfo.trainId);

            //兵种属性界面当前等级
            lv.text = trainInfo.lv.ToString();
            // The current value is fight_capacity × level ÷ 10, followed by one level's gain:
            // fight_capacity 15 at level 4 shows 6.0% +1.5%. The next line does the same with
            // grow_value.
            attributeLv.text = "[1694F7]" + (train.fight_capacity * trainInfo.lv * 0.1f).ToString("f1") + "%" +
                "[-][00ff00]+" + (train.fight_capacity * 0.1f).ToString("f1") + "%";
            nextAttributeLv.text = "[1694F7]" + (train.grow_value * trainInfo.lv * 0.1f).ToString("f1") + "%" +
                "[-][00ff00]+" + (train.grow_value * 0.1f).ToString("f1") + "%";

            // Cost and rate are taken from the next level, or from the current one when the exp
            // table has no next entry.
            trainLv = trainInfo.lv + 1;
            if (!XMLManager.baseHeroexpDS.HasTemplate(trainLv))
                trainLv = trainInfo.lv;

            T_base_exp_Template trainLvInfo = XMLManager.GetBaseHeroexpDSTplt(trainLv);
            bool is_enough = trainLvInfo.army_train_need_money <= GameManager.uInfo.gold ? true : false;
            tip.gameObject.SetActive(false);
            goldNum.text = trainLvInfo.army_train_need_money.ToString();

            int maxlevel = XMLManager.GetBaseConfigDSTplt("maxLevel").config_value[0];

            // Both the max-level check and the player-level check use the level stored in
            // armyTrainList, not trainInfo.lv.
            if (GetById(trainId) >= maxlevel)
            {
                trainBtn.gameObject.SetActive(false);
                goldNum.gameObject.SetActive(false);
                m_maxTips.SetActive(true);
            }
            else
            {
                trainBtn.gameObject.SetActive(true);
                goldNum.gameObject.SetActive(true);
                m_maxTips.SetActive(false);

                // The row is trainable only with enough gold and a training level below the player
                // level.
                if (is_enough && GetById(trainId) < GameManager.uInfo.level)
                {
                    trainBtn.color = Color.white;
                    goldNum.color = Color.white;
                    // if_can_train is only ever raised to true here, so across all rows it ends
                    // true if any row can train.
                    if (!if_can_train)
                        if_can_train = is_enough;
                }
                else
                {
                    trainBtn.color = Color.black;
                    
                    // A level block keeps the button black, but the cost turns red only when gold
                    // is short.
                    goldNum.color = is_enough?Color.white:Color.red;
                }
            }
            // Success rate is stored in tenths of a percent: 755 shows 75.5%.
            rate.text = (trainLvInfo.army_train_success_rate / 10f).ToString() + "%";
        }
        else
        {
            hasData = false;
            // Scanned only once: the first entry in DataSet's enumeration order whose first
            // open_army_train_skill value equals this row's type gives the unlock level. If none
            // matches, mOpenLv stays -1 and the scan repeats on the next call.
            if (mOpenLv == -1)
            {
                int type = int.Parse(base.name);
                foreach (var item in XMLManager.baseHeroexpDS.DataSet)
                {
                    if (item.Value.open_army_train_skill[0] == type)
                    {
                        mOpenLv = item.Value.lv;
                        break;
                    }
                }
            }
            canClick = false;
            if (trainId == -1)
                trainId = int.Parse(gameObject.name);
            T_base_army_train_Template train = XMLManager.GetArmyTrain(trainId);
            lv.text = "0";
            attributeLv.text = "0.0%";
            // Unlike the trained branch, these values use default float formatting rather than one
            // decimal place.
            nextAttributeLv.text = "0.0% [00ff00]+" + (train.grow_value * 0.1f).ToString() + "%";
            trainLv = 1;
            T_base_exp_Template trainLvInfo = XMLManager.GetBaseHeroexpDSTplt(trainLv);
            goldNum.gameObject.SetActive(false);
            tip.gameObject.SetActive(true);
            // The unlock tip takes the place of the hidden cost label.
            ComTool.SetReplaceLabel(tip,1140,mOpenLv);
            trainBtn.color = Color.black;
            rate.text = (trainLvInfo.army_train_success_rate / 10f).ToString() + "%";
        }
    }

    void ClickShowTrain(GameObject obj)
    {
        // Rows without training data only show a message.
        if (!canClick)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6069));
            return;
        }
        
        if (GuideManager.instance)
        {
            GuideManager.instance.CloseTipObj(null);
        }

        if (trainId == -1)
            trainId = int.Parse(obj.name);

        // Gold is checked before player level, and short gold also opens the buy gold view.
        if (XMLManager.GetBaseHeroexpDSTplt(trainLv).army_train_need_money > GameManager.uInfo.gold)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6070));
            UIManager.instance.hallView.BuyGoldView(); return;
        }
        if (GetById(trainId) >= GameManager.uInfo.level)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6071)); return;
        }
        // Stores the row's id on the detail view before sending the request.
        ArmyDetailView.instance.trainAttIndex = trainId;
        TcpSend.RequestArmyTrainAttribute(trainId, 0);
    }

    /// <summary>
    /// Returns -1 with a warning when armyTrainList has no matching entry. A value of -1 passes
    /// both the max-level and player-level checks.
    /// </summary>
    int GetById(int trainId)
    {
        foreach (var item in GameManager.instrance.armyTrainList)
        {
            if (item.trainId == trainId)
            {
                return item.lv;
            }
        }
        Debug.LogWarning("不能找到属性");
        return -1;
    }
    
    void UpdateGold(params object[] args)
    {
        T_base_exp_Template trainLvInfo = XMLManager.GetBaseHeroexpDSTplt(trainLv);
        bool is_enough = trainLvInfo.army_train_need_money <= GameManager.uInfo.gold ? true : false;
        if (is_enough)
        {
            goldNum.color = new Color(255f / 255f, 255f / 255f, 255f / 255f);
        }
        else
        {
            goldNum.color = new Color(255f / 255f, 0f / 255f, 0f / 255f);
        }

        // The button color is left alone for rows without data, which stay black.
        if (hasData)
        {
            if(is_enough  && GetById(trainId) < GameManager.uInfo.level)
                trainBtn.color = Color.white;
            else
                trainBtn.color = Color.black;
        }
    }
}
