/*
 * Shows an army's stats before and after a break-through, with the gain next to each value, and
 * displays the army's model. SetTip fills the panel, hides the part model, turns the guide camera
 * effect on and takes a model from the pool. Clicking the confirm mask reverses these steps and
 * returns both the model and the panel to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArmyBreakView : MonoBehaviour {
    UILabel mName;
    UILabel attack;         //攻击间隔
    UILabel addAttack;
    UILabel life;           //生命
    UILabel addLife;
    UILabel battlePow;      //战力
    UILabel addBattlePow;
    UILabel hurt;           //伤害
    UILabel addHurt;
    UILabel upRate;         //暴击/闪避
    UILabel addUpRate;
    UILabel parryDesp;      //闪避描述
    UILabel attackDesp;     //暴击描述
    Transform modelPos;
    GameObject btn;
    GameObject model;

    List<UISprite> m_iconList = new List<UISprite>();
    List<UILabel> m_PreLabel = new List<UILabel>();
    List<UILabel> m_UpLabel = new List<UILabel>();

    void Awake()
    {
        mName = transform.FindChild("Panel/name").GetComponent<UILabel>();
        attack = transform.FindChild("Panel/attackLabel").GetComponent<UILabel>();
        addAttack = transform.FindChild("Panel/addAttackLabel").GetComponent<UILabel>();

        life = transform.FindChild("Panel/lifeLabel").GetComponent<UILabel>();
        addLife = transform.FindChild("Panel/addLifeLabel").GetComponent<UILabel>();

        battlePow = transform.FindChild("Panel/powerLabel").GetComponent<UILabel>();
        addBattlePow = transform.FindChild("Panel/addPowLabel").GetComponent<UILabel>();

        hurt = transform.FindChild("Panel/hurtLabel").GetComponent<UILabel>();
        addHurt = transform.FindChild("Panel/addHurtLabel").GetComponent<UILabel>();

        upRate = transform.FindChild("Panel/upRateLabel").GetComponent<UILabel>();
        addUpRate = transform.FindChild("Panel/addUpRateLabel").GetComponent<UILabel>();
        modelPos = transform.FindChild("Panel/ModelPos");
        btn = transform.FindChild("Panel/SureBtn/Mask").gameObject;
        parryDesp = transform.FindChild("Panel/BG/dps").GetComponent<UILabel>();
        attackDesp = transform.FindChild("Panel/BG/attack").GetComponent<UILabel>();
        UIEventListener.Get(btn).onClick = ClickBtn;
    }

    void ClickBtn(GameObject obj)
    {
        GuideManager.instance.GuideCamSwitch(false, CamEffectType.UiCamEffect);

        // The model is only assigned in SetTip, so a click before that has no model to recycle.
        if (model != null)
        {
            PoolManager.instrance.RecycleResource(model, false);
        }
        // 打开机甲模型   
        UIManager.instance.OpenPartModel(true);

        // The panel goes back to the pool here, and the guide tip is closed afterwards only when a
        // guide manager exists.
        PoolManager.instrance.RecycleResource(gameObject,false);
        // 检查是否需要开发引导    
        if(null != GuideManager.instance)
        {
            GuideManager.instance.CloseTipObj();  
        }        
    }

    public void SetTip(ArmyInfo oldArmy, ArmyInfo newArmy)
    {
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
        // 隐藏机甲模型   
        UIManager.instance.OpenPartModel(false);

        T_base_army_Template army = XMLManager.GetArmyTplt(newArmy.armyId);
        mName.text = army.name + " [ffff00]+" + newArmy.breakNum;
        // The interval is the inverse of the frequency, so a frequency of 0.5 shows "2.0 S".
        attack.text = (1f/oldArmy.attackFrequency).ToString("f1") + " S";
        // This is true only when the old and new intervals differ after rounding to one decimal.
        // Frequencies 0.5 and 0.51 both show 2.0, so the added label stays empty.
        bool isSameAs =(1f/oldArmy.attackFrequency).ToString("f1").Equals((1f/newArmy.attackFrequency).ToString("f1"))?false:true;
        addAttack.text = isSameAs?"("+(1f/newArmy.attackFrequency).ToString("f1") +" )":string.Empty;
        life.text = oldArmy.life.ToString();
        addLife.text = "( +"+(newArmy.life - oldArmy.life)+" )";
        battlePow.text = oldArmy.battlePow.ToString();
        addBattlePow.text = "( +" + (newArmy.battlePow - oldArmy.battlePow) + " )";
        hurt.text = oldArmy.dps.ToString();
        addHurt.text = "( +" + (newArmy.dps - oldArmy.dps) + " )";
        float oldRate;
        // At break level 0 the template lookup is skipped and the bonus is taken as 0.
        if (oldArmy.breakNum == 0)
            oldRate = 0;
        else
            oldRate = XMLManager.GetBaseArmyBreakDSTplt(oldArmy.breakNum).init_attack_per;
        // The rate is kept in tenths of a percent over a base of 1000, so a bonus of 50 gives
        // (1000+50)/10 = 105%.
        upRate.text = ((1000 + oldRate) / 10f).ToString() + "%";
        // The gain uses the same scale: a new bonus of 80 minus an old bonus of 50 shows +3%.
        addUpRate.text = "( +" + (XMLManager.GetBaseArmyBreakDSTplt(newArmy.breakNum).init_attack_per - oldRate) / 10f + "% )";

        // Attack type 3 uses a different pair of content ids for the two description labels.
        if (army.attact_type == 3)
        {
            ComTool.SetReplaceLabel(parryDesp, 1193);
            ComTool.SetReplaceLabel(attackDesp, 1195);
        }
        else
        {
            ComTool.SetReplaceLabel(parryDesp, 1192);
            ComTool.SetReplaceLabel(attackDesp, 1196);
        }

        // The model is placed under ModelPos on the BlurTip layer. The level component may sit on
        // the root or on a child, and whichever is found first gets the new break level.
        model = PoolManager.instrance.GetResource(army.model_pic, modelPos,LayerMask.NameToLayer("BlurTip"));
        if (model.GetComponent<SelectLeveArmy>())
            model.GetComponent<SelectLeveArmy>().SetShowLvModel(newArmy.breakNum);
        else if (model.GetComponentInChildren<SelectLeveArmy>())
            model.GetComponentInChildren<SelectLeveArmy>().SetShowLvModel(newArmy.breakNum);

        GameManager.instrance.PlaySound("Huodewupin");
    }  
}
