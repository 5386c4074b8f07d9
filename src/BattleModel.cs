/*
 * Builds the player's starting battle data: a morale bonus, an enemy morale bonus and
 * index-aligned lists of army ids and halo flags. Init picks the morale bonus from a level table,
 * from elite info or from fixed tutorial values, then copies the lineup from either the relic list
 * or the general lineup. The two Summon methods unpack untyped argument arrays and forward them to
 * BattleControl.SentArmy.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleModel : Model {

    public int moradeEnemyAddNum;
    public int moraleAddNum = -1;//己方军队加成
    /// <summary>
    /// Filled in step with soliderHalos, so index i in both lists describes the same army.
    /// </summary>
    public List<int> soliderIds = new List<int>();
    public List<int> soliderHalos = new List<int>();//光环加成

    public BattleModel() {

    }

    public void Init() {
        int upCount;
        if (GameManager.instrance.instanceId != 999999) {//新手引导
            if (GameManager.instrance.EliteNum == 0) {
                // Finds the first level threshold the player's level does not exceed. For example,
                // with thresholds 10,20,30 and powers 1,2,3, level 15 yields 2. A level above
                // every threshold leaves the default of -1.
                upCount = XMLManager.GetBaseConfigDSTplt("initArmyPowerLeve").config_value.Count;
                for (int i = 0; i < upCount; i++) {
                    if (i == 0) {
                        if (GameManager.uInfo.level <= XMLManager.GetBaseConfigDSTplt("initArmyPowerLeve").config_value[i]) {
                            moraleAddNum = XMLManager.GetBaseConfigDSTplt("initArmyPower").config_value[i];
                            break;
                        }
                    } else if (GameManager.uInfo.level > XMLManager.GetBaseConfigDSTplt("initArmyPowerLeve").config_value[i - 1]) {
                        if (GameManager.uInfo.level <= XMLManager.GetBaseConfigDSTplt("initArmyPowerLeve").config_value[i]) {
                            moraleAddNum = XMLManager.GetBaseConfigDSTplt("initArmyPower").config_value[i];
                            break;
                        }
                    }
                }
            } else {
                // Elite stages write the elite morale bonus to the battle view's model.
                BattleControl.instrance.battleView.model.moraleAddNum = StatusManager.EliteInfo.moraleANum;
            }
        } else {//新手引导战斗
            moraleAddNum = 2;
            soliderIds.Add(XMLManager.GetBaseConfigDSTplt("Army").config_value[0]);
            soliderHalos.Add(0);
        }
        if (GameManager.instrance.TypeRelicWar() || GameManager.instrance.TypeRelicWarPVP()) {
            upCount = GameManager.instrance.m_relicAttackArmyUpList.Count;
            for (int i = 0; i < upCount; i++) {
                soliderIds.Add(GameManager.instrance.m_relicAttackArmyUpList[i].armyId);
                soliderHalos.Add(GameManager.instrance.m_relicAttackArmyUpList[i].isHalos);
            }
            // The enemy morale bonus mirrors the player's only in relic and new-ladder modes;
            // otherwise it stays 0.
            moradeEnemyAddNum = moraleAddNum;
        } else {
            upCount = GameManager.lineUpArmyList.Count;
            for (int i = 0; i < upCount; i++) {
                soliderIds.Add(GameManager.lineUpArmyList[i].armyId);
                soliderHalos.Add(GameManager.lineUpArmyList[i].isHalos);
            }

            if (GameManager.instrance.TypeNewLadder()) {
                moradeEnemyAddNum = moraleAddNum;
            }
        }
    }
    // 在PvE召唤玩家英雄队伍
    // o[0] :(int)TeamId; o[1]:(List<HelperInfo>)HelperInfoList; o[2]:(int)Direction; o[3]:(List<Vector3>)Positions
    public void SummonInPVE(params object[] o) {
        // The argument order must match the comment above, or these casts throw.
        int teamId = (int)o[0];
        List<HelperInfo> HelperInfoList = (List<HelperInfo>)o[1];
        int direction = (int)o[2];
        BattleControl.instrance.SentArmy(teamId, HelperInfoList, direction, GameManager.uInfo.siteId, GameManager.uInfo.playerId,(List<Vector3>) o[3]);
    }

    //天梯中托管召唤英雄
    public void SummonInLadder(params object[] o) {
        LadderArmy ladderArmy = (LadderArmy)o[0];
        // No explicit positions are passed for ladder summons.
        BattleControl.instrance.SentArmy(ladderArmy.helperId, ladderArmy.helperInfo, ladderArmy.helperPosition, ladderArmy.siteId, ladderArmy.playerId, null);
    }

}
