/*
 * Sets up a test battle: on wake it becomes the shared instance, closes a camera and registers
 * instance 102 as a PvE battle using that instance's first monster id. The two Show methods let UI
 * buttons make the placed hero or monster play an active skill. Each first checks that the unit
 * exists, has the skill and is alive, and reports any failure as floating battle text.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class VirtualManager : MonoBehaviour { 
    public static int armyIndex;
    public static int heroIndex;
    /// <summary>
    /// Set from the half-life toggle in VirtualView.
    /// </summary>
    public static bool halfLife;

    public GameObject hero;
    public GameObject monster;

	public static VirtualManager instrance = null;
	void Awake(){ 
		instrance = this;
		XMLReady.instance.CloseCam();
		InitBattleInfo();
	}

    private void InitBattleInfo()
    {
        GameManager.instrance.instanceId = 102;
        GameManager.instrance.instance_Monster_id = XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).instance_monster_id[0];
        GameManager.instrance.instanceType = InstanceType.instance_pve;
        InstacneInfo instanceInfo = new InstacneInfo();
        instanceInfo.state = 2;
        // Dictionary.Add throws if key 102 is already present, so this setup expects to run once
        // per instanceDic.
        GameManager.instanceDic.Add(GameManager.instrance.instanceId, instanceInfo);
    }


    public void ShowHeroSkill(int sta)
    {
        if (null == hero)
        {
            BattleControl.instrance.CreateFlyTextInBattle("请投放英雄");
            return;
        }
        List<ActiveSkill> list = hero.GetComponent<HSkill>().activeSkill;
        // sta is both the action state and the skill slot plus two. For example, sta 3 checks
        // activeSkill[1], and a list of 2 skills rejects sta 4. sta is expected to be at least 2.
        if(list.Count<=sta-2){
            BattleControl.instrance.CreateFlyTextInBattle("没这个技能");
            return;
        }

        // A slot with no animation clip, or with a total cooldown above 100, counts as missing.
        if (null ==  list[sta - 2].mAnimClip || list[sta-2].totalCoolTime>100)
        {
            BattleControl.instrance.CreateFlyTextInBattle("没这个技能");
            return;
        }
        if (hero.GetComponent<Controller>().isDeath)
        {
            BattleControl.instrance.CreateFlyTextInBattle("英雄已死亡");
            return;
        }
        RState curState = (RState)(0 + sta);
        hero.GetComponent<Controller>().DoAction(curState);

    }




    public void ShowMonsterSkill(int sta)
    {
        if (null == monster)
        {
            BattleControl.instrance.CreateFlyTextInBattle("请投放怪物");
            return;
        }
        List<ActiveSkill> list = monster.GetComponent<HSkill>().activeSkill;
        if (list.Count <= sta - 2)
        {
            BattleControl.instrance.CreateFlyTextInBattle("没这个技能");
            return;
        }

        if (null == list[sta - 2].mAnimClip || list[sta - 2].totalCoolTime > 100)
        {
            BattleControl.instrance.CreateFlyTextInBattle("没这个技能");
            return;
        }
        if (monster.GetComponent<Controller>().isDeath)
        {
            BattleControl.instrance.CreateFlyTextInBattle("怪物已死亡");
            return;
        }
        // The same sta value is cast straight to RState, so the button value picks the action
        // directly.
        RState curState = (RState)(0 + sta);
        monster.GetComponent<Controller>().DoAction(curState);

    }

}
