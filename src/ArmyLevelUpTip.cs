/*
 * Shows a level-up popup for an army unit. SetTip fills its labels by comparing the old and new
 * ArmyInfo, swaps in a pooled 3D model, and starts the mask fade and title effect. While the guide
 * is open, SetTip blocks the confirm button until SetDoGuide clears isDoGuideClick one second
 * later. ClickBtn hides the popup, returns the model and the popup itself to PoolManager, and may
 * reopen the part model. Presses on the button and the mask set UIManager.TouchUI for as long as
 * they last.
 */
using UnityEngine;
using System;

public class ArmyLevelUpTip : MonoBehaviour
{
    UILabel mName;
    UILabel level;
    UILabel battlePow;
    UILabel addBattlePow;
    UILabel attack;
    UILabel addAttack;
    UILabel mainAttNumLabel;
    UILabel mainAttName;
    UILabel mainAttPer;
    UILabel life;
    UILabel addLife;
    UILabel hurt;
    UILabel addHurt;
    UILabel parryDesp;
    Transform modelPos;
    GameObject btn;
    GameObject model;
    Transform panelTS;
    TweenAlpha maskTA;
    GameObject titleEffect;

    /// <summary>
    /// Tracks whether the child lookups in Awake have run, since SetTip may be called before Unity
    /// has activated this object.
    /// </summary>
    bool isAwake=false;
    private void Awake()
    {
        isAwake = true;
        // Every label, the model anchor and the confirm button are found by child path under
        // Panel. If a child is renamed, FindChild returns null and the GetComponent call that
        // follows throws.
        panelTS = transform.FindChild("Panel");
        mName = panelTS.transform.FindChild("name").GetComponent<UILabel>();
        level = panelTS.transform.FindChild("level").GetComponent<UILabel>();
        battlePow = panelTS.transform.FindChild("fightLabel").GetComponent<UILabel>();
        addBattlePow = panelTS.transform.FindChild("addFightLabel").GetComponent<UILabel>();
        attack = panelTS.transform.FindChild("attackLabel").GetComponent<UILabel>();
        addAttack = panelTS.transform.FindChild("addAttackLabel").GetComponent<UILabel>();
        life = panelTS.transform.FindChild("lifeLabel").GetComponent<UILabel>();
        addLife = panelTS.transform.FindChild("addLifeLabel").GetComponent<UILabel>();
        hurt = panelTS.transform.FindChild("hurtLabel").GetComponent<UILabel>();
        addHurt = panelTS.transform.FindChild("addHurtLabel").GetComponent<UILabel>();
        modelPos = panelTS.transform.FindChild("ModelPos");
        btn = panelTS.transform.FindChild("SureBtn/Mask").gameObject;
        maskTA = transform.FindChild("Mask").GetComponent<TweenAlpha>();
        titleEffect = panelTS.transform.FindChild("BG/Title/FX_Ui_LingQuWuPin").gameObject;
        parryDesp = panelTS.transform.FindChild("BG/parry").GetComponent<UILabel>();
        mainAttNumLabel = panelTS.transform.FindChild("mainAttLabel").GetComponent<UILabel>();
        mainAttPer = panelTS.transform.FindChild("addMainAttLabel").GetComponent<UILabel>();
        mainAttName= panelTS.transform.FindChild("BG/mainAtt").GetComponent<UILabel>();

        // The clickable object is the Mask child of SureBtn, not the button root.
        UIEventListener.Get(btn).onClick = ClickBtn;
        UIEventListener.Get(btn).onPress = StopModelDrag;
        UIEventListener.Get(transform.FindChild("Mask").gameObject).onPress = StopModelDrag;
    }

    private void OnEnable()
    {
        GameManager.instrance.PlaySound("Huodewupin");
    }

    private void OnDisable()
    {
        // SetTip turns the effect back on, so it replays each time the popup opens.
        titleEffect.SetActive(false);
    }

    public void SetTip(ArmyInfo oldArmy, ArmyInfo newArmy)
    {
        // Blocks ClickBtn during the guide until SetDoGuide runs. Outside the guide, ClickBtn
        // ignores this flag.
        isDoGuideClick = true;

        if (null != GuideManager.instance)
        {
            GuideManager.instance.CloseDialgue();
        }

        // Fills the cached references first, because maskTA and titleEffect are used before
        // gameObject.SetActive(true).
        if (!isAwake)
        {
            Awake();
        }

        if (null != GuideManager.instance && GuideManager.instance.m_OpenGuide)
        {
            // In guide path 10, any step other than 5 is moved back to step 4 and its tip is
            // closed.
            if (GuideManager.instance.pathIndex == 10 && GuideManager.instance.stepIndex != 5)
            {
                GuideManager.instance.stepIndex = 4;
                GuideManager.instance.CloseTipObj(null);
            }

            if (GuideManager.instance.pathIndex == 9 && GuideManager.instance.stepIndex == 4)
            {
                GuideManager.instance.CloseTipObj(null);
                isDoGuideClick = true;
            }
        }

        maskTA.ResetToBeginning();
        maskTA.PlayForward();
        titleEffect.SetActive(true);
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
        gameObject.SetActive(true);
        UIManager.instance.OpenPartModel(false);
        T_base_army_Template tArmy = XMLManager.GetArmyTplt(newArmy.armyId);
        mName.text = tArmy.name + " +" + newArmy.breakNum;
        level.text = "Lv" + newArmy.armyLv;
        // Base values show the old army's stats, and the bracketed gains show new minus old.
        // Battle power is the exception: its gain comes from the template's grow_power.
        battlePow.text = oldArmy.battlePow.ToString();
        addBattlePow.text = "( +" + tArmy.grow_power + " )";
        // The attack interval in seconds is the inverse of attackFrequency, shown to one decimal:
        // a frequency of 0.5 shows "2.0 S".
        attack.text = (1 / oldArmy.attackFrequency).ToString("f1") + " S";
        
        // Compares the rounded text rather than the floats, so a change too small to display is
        // not shown. For example, 0.5 and 0.51 both give "2.0", which leaves addAttack empty.
        bool is_change = (1 / oldArmy.attackFrequency).ToString("f1").Equals((1 / newArmy.attackFrequency).ToString("f1"))? false:true;
        addAttack.text = is_change ? "(" + (1 / newArmy.attackFrequency).ToString("f1") + " )" : string.Empty;
        life.text = oldArmy.life.ToString();
        addLife.text = "( +" + (newArmy.life - oldArmy.life) + " )";
        hurt.text = oldArmy.dps.ToString();
        addHurt.text = "( +" + (newArmy.dps - oldArmy.dps) + " )";
        mainAttPer.text = "( +" + (newArmy.attack - oldArmy.attack) + " )";
        // Unlike the other base labels, this one shows the new attack value.
        mainAttNumLabel.text = newArmy.attack.ToString();
        // attact_type 3 selects a different label text and parry description from every other
        // type.
        mainAttName.text = (tArmy.attact_type == 3? XMLManager.GetContentDSTplt(1305):XMLManager.GetContentDSTplt(1149))+" :";

        if (tArmy.attact_type == 3)
        {
            ComTool.SetReplaceLabel(parryDesp, 1193);
        }
        else
        {
            ComTool.SetReplaceLabel(parryDesp, 1192);
        }
        
        // Returns the previous model to the pool before fetching a new one, so repeated SetTip
        // calls do not stack models under modelPos.
        if (model != null)
        {
            PoolManager.instrance.RecycleResource(model, false);
        }
        model = PoolManager.instrance.GetResource(tArmy.model_pic, modelPos, LayerMask.NameToLayer("BlurTip"));

        // The level-dependent look is applied through SelectLeveArmy, whether it sits on the model
        // root or on a child. A model with neither is shown unchanged.
        if (model.GetComponent<SelectLeveArmy>())
        {
            model.GetComponent<SelectLeveArmy>().SetShowLvModel(newArmy.breakNum);
        }
        else if (model.GetComponentInChildren<SelectLeveArmy>())
        {
            model.GetComponentInChildren<SelectLeveArmy>().SetShowLvModel(newArmy.breakNum);
        }

        // Re-enables the confirm button one second after opening while the guide runs.
        if (GuideManager.instance.m_OpenGuide)
            Invoke("SetDoGuide", 1.0f);
    }

    bool isDoGuideClick = false;
    void ClickBtn(GameObject obj)
    {
        if (GuideManager.instance.m_OpenGuide && isDoGuideClick)
        {
            return;
        }

        if (GuideManager.instance.m_OpenGuide)
        {
            // && binds tighter than ||, so this reads as: path 9 at any step, or path 10 at step
            // 5.
            if (GuideManager.instance.pathIndex == 9 || GuideManager.instance.pathIndex == 10 && GuideManager.instance.stepIndex == 5)
            {
                GuideManager.instance.CloseTipObj(null);
            }
        }

        Debug.Log(GuideManager.instance.pathIndex + "  +++  " + GuideManager.instance.stepIndex);
        gameObject.SetActive(false);

        // The part model hidden in SetTip is reopened only when a model was showing and the detail
        // view exists with its attribute panel hidden.
        if (model != null)
        {
            PoolManager.instrance.RecycleResource(model, false);
            model = null;

            if (ArmyDetailView.instance != null && !ArmyDetailView.instance.armyAttributePanel.gameObject.activeSelf)
            {
                UIManager.instance.OpenPartModel(true);
            }
        }
        // The popup itself goes back to the pool after it has been deactivated.
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    /// <summary>
    /// Holds UIManager.TouchUI true for as long as the button or the mask is pressed.
    /// </summary>
    void StopModelDrag(GameObject obj, bool press)
    {
        if (press)
        {
            UIManager.TouchUI = true;
        }
        else
        {
            UIManager.TouchUI = false;
        }
    }

    /// <summary>
    /// Called through Invoke from SetTip after one second.
    /// </summary>
    void SetDoGuide()
    {   
        isDoGuideClick = false;
        Debug.Log("*********late");
    }
}
