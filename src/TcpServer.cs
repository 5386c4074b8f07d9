/*
 * Keeps one table, shared by every instance, that maps integer command ids to handlers, and turns
 * protobuf fight and army messages into the client's Attribute and ArmyInfo objects. The table is
 * static, so a handler registered through any TcpServer or subclass instance is visible to all of
 * them. Registering an id that already exists replaces the old handler. The protected conversion
 * methods copy message fields one by one and build fresh SkillInfo lists that carry only skill
 * ids. The two battle converters also look up an XMLManager template to fill the soul mark's
 * attack and defense types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using selvavel.proto.message;
using ProtoBuf.Meta;
using UnityEngine;

public class TcpServer : Cmd {

    /// <summary>
    /// A handler receives the protobuf RuntimeTypeModel and a MemoryStream, so it can deserialize
    /// the payload that belongs to its command id.
    /// </summary>
    public delegate void CommandHandler(RuntimeTypeModel ser, MemoryStream m);

    /// <summary>
    /// Static, so all instances share these registrations; each id maps to exactly one handler.
    /// </summary>
    public static Dictionary<int, CommandHandler> cmdDic = new Dictionary<int, CommandHandler>();

    public bool IsInCmdDic(int cmdId) {
        return cmdDic.ContainsKey(cmdId);
    }

    public void AddCommandHandler(int cmdId, CommandHandler handler) {
        // Adding an id that is already present removes the old entry and adds the new one, so the
        // last registration wins: AddCommandHandler(5, a) followed by AddCommandHandler(5, b)
        // leaves b registered for id 5.
        if (!cmdDic.ContainsKey(cmdId))
            cmdDic.Add(cmdId, handler);
        else {
            cmdDic.Remove(cmdId);
            cmdDic.Add(cmdId, handler);
        }
    }

    public void RemoveCommandHandler(int cmdId) {
        // Removing an id that was never registered does nothing and does not throw.
        if (cmdDic.ContainsKey(cmdId))
            cmdDic.Remove(cmdId);
    }

    /// <summary>
    /// Builds a battle Attribute from a hero's FightInfoMsg, copying stats, skills, site and soul
    /// mark levels.
    /// </summary>
    protected Attribute GetHeroAttribute(FightInfoMsg info) {
       
        Attribute attri = new Attribute();
        attri.heroId = info.Id;
        attri.heroLv = info.Lv;
        attri.type = info.type;
        attri.moveSpeed = info.moveSpeed;
        attri.life = info.life;
        attri.attact = info.attact;
        // The armor field is filled from the message's defCutHurtPer value.
        attri.armor = info.defCutHurtPer;
        attri.arp = info.arp;
        attri.hit = info.hit;
        attri.dodge = info.dodge;
        attri.critical = info.critical;
        attri.criticalHurt = info.criticalHurt;
        attri.parry = info.parry;
        // The attribute stores the reciprocal of the message's frequency. An AttackFreq of 2
        // becomes 0.5, and of 0.5 becomes 2. Because the division is in floating point, an
        // AttackFreq of 0 gives positive infinity instead of throwing.
        attri.attackFreq = 1.0f / info.AttackFreq;
        attri.tenacity = info.tenacity;
        attri.restore = info.restore;
        attri.reduceHurt = info.reduceHurt;
        attri.hitHestore = info.hitHestore;
        attri.resistControl = info.resistControl;
        attri.filchLife = info.filchLife;
        attri.reflectHurt = info.reflectHurt;
        attri.assimilateHurt = info.assimilateHurt;
        attri.attactDis = info.attactDis;
        attri.uId = info.uId;
        attri.playerId = info.playerId;

        // Each SkillInfo is newly created and gets only skillId; every other SkillInfo field keeps
        // its default value.
        List<SkillInfo> skillInfoList = new List<SkillInfo>();
        info.skillInfo.ForEach(
            delegate(SkillInfoMsg p) {
                SkillInfo skillInfo = new SkillInfo();
                skillInfo.skillId = p.skillId;
                skillInfoList.Add(skillInfo);
        });
        attri.skillList = skillInfoList;

        List<SkillInfo> listInf = new List<SkillInfo>();
        info.inbornSkillInfo.ForEach(
            delegate(SkillInfoMsg p) {
                SkillInfo skillInfo2 = new SkillInfo();
                skillInfo2.skillId = p.skillId;
                listInf.Add(skillInfo2);
            });
        attri.inbornSkillInfo = listInf;

        attri.site = info.site;
        // The template is looked up by the heroId copied above. Its prop_type_id list needs at
        // least two entries, or the indexing below throws ArgumentOutOfRangeException. Index 0
        // becomes the soul attack type and index 1 the soul defense type.
        List<int> propIdList = XMLManager.GetHeroTplt(attri.heroId).prop_type_id;
        attri.soulMark.soulAttackType = propIdList[0];
        attri.soulMark.soulDefenseType = propIdList[1];
        attri.soulMark.attackSoulLv = info.soulMark.attackSoulLv;
        attri.soulMark.attackSoulPercentage = info.soulMark.attackSoulPercentage;
        attri.soulMark.defenseSoulLv = info.soulMark.defenseSoulLv;
        attri.soulMark.defenseSoulPercentage = info.soulMark.defenseSoulPercentage;

        return attri;
    }

    /// <summary>
    /// Same mapping as GetHeroAttribute, but it reads from the nested fightInfo, sets no site and
    /// takes soul types from the army template.
    /// </summary>
    protected Attribute GetArmyAttribute(ArmyFightInfoMsg info) {
        Attribute attri = new Attribute();
        attri.heroId = info.fightInfo.Id;
        attri.heroLv = info.fightInfo.Lv;
        attri.moveSpeed = info.fightInfo.moveSpeed;
        attri.life = info.fightInfo.life;
        attri.attact = info.fightInfo.attact;
        attri.type = info.fightInfo.type;
        attri.arp = info.fightInfo.arp;
        attri.armor = info.fightInfo.defCutHurtPer;
        attri.hit = info.fightInfo.hit;
        attri.dodge = info.fightInfo.dodge;
        attri.critical = info.fightInfo.critical;
        attri.criticalHurt = info.fightInfo.criticalHurt;
        attri.parry = info.fightInfo.parry;
        // The same reciprocal applies here: a fightInfo AttackFreq of 4 is stored as 0.25.
        attri.attackFreq = 1.0f / info.fightInfo.AttackFreq;
        attri.tenacity = info.fightInfo.tenacity;
        attri.restore = info.fightInfo.restore;
        attri.reduceHurt = info.fightInfo.reduceHurt;
        attri.hitHestore = info.fightInfo.hitHestore;
        attri.resistControl = info.fightInfo.resistControl;
        attri.filchLife = info.fightInfo.filchLife;
        attri.reflectHurt = info.fightInfo.reflectHurt;
        attri.assimilateHurt = info.fightInfo.assimilateHurt;
        attri.attactDis = info.fightInfo.attactDis;
        attri.uId = info.fightInfo.uId;
        attri.playerId = info.fightInfo.playerId;

        List<SkillInfo> skillInfoList = new List<SkillInfo>();
        info.fightInfo.skillInfo.ForEach(
            delegate(SkillInfoMsg p) {
                SkillInfo skillInfo = new SkillInfo();
                skillInfo.skillId = p.skillId;
                skillInfoList.Add(skillInfo);
            }
        );
        attri.skillList = skillInfoList;

        List<SkillInfo> listInf = new List<SkillInfo>();
        info.fightInfo.inbornSkillInfo.ForEach(
            delegate(SkillInfoMsg p) {
                SkillInfo skillInfo2 = new SkillInfo();
                skillInfo2.skillId = p.skillId;
                listInf.Add(skillInfo2);
            }
        );
        attri.inbornSkillInfo = listInf;


        // The army template, not the hero template, supplies the two soul types, and it needs at
        // least two entries in the same way.
        List<int> propIdList = XMLManager.GetArmyTplt(attri.heroId).prop_type_id;
        attri.soulMark.soulAttackType = propIdList[0];
        attri.soulMark.soulDefenseType = propIdList[1];
        attri.soulMark.attackSoulLv = info.fightInfo.soulMark.attackSoulLv;
        attri.soulMark.attackSoulPercentage = info.fightInfo.soulMark.attackSoulPercentage;
        attri.soulMark.defenseSoulLv = info.fightInfo.soulMark.defenseSoulLv;
        attri.soulMark.defenseSoulPercentage = info.fightInfo.soulMark.defenseSoulPercentage;

        return attri;
    }

    /// <summary>
    /// Builds a non-battle ArmyInfo from an ArmyInfoMsg. It copies stats, level values, skills,
    /// status flags and soul stone data, and it needs no template lookup.
    /// </summary>
    protected ArmyInfo GetUnBattleArmyAttribute(ArmyInfoMsg info) {

        ArmyInfo armyAttri = new ArmyInfo();
        armyAttri.armor = info.armor;
        armyAttri.armyId = info.armyId;
        armyAttri.attackDistance = info.attackDistance;
        armyAttri.attackSpeed = info.attackSpeed;
        // Unlike the battle converters, the frequency is copied as it is and not inverted.
        armyAttri.attackFrequency = info.attackFreq;
        armyAttri.breakNum = info.breakNum;
        armyAttri.dps = info.dps;
        armyAttri.inLine = info.inLine;
        armyAttri.life = info.life;
        armyAttri.moveSpeed = info.moveSpeed;
        // The message's position field becomes siteId.
        armyAttri.siteId = info.position;
        armyAttri.uId = info.uId;
        armyAttri.defAbility = info.defAbility;
        armyAttri.battlePow = info.battlePower;
        armyAttri.resilienceLv = info.resilienceLv;
        armyAttri.arpLv = info.arpLv;
        armyAttri.hitLv = info.hitLv;
        armyAttri.dodgeLv = info.dodgeLv;
        armyAttri.criticaLv = info.criticaLv;
        armyAttri.criticalEffectLv = info.criticalEffectLv;
        armyAttri.parryLv = info.parryLv;
        armyAttri.restore = info.restore;
        armyAttri.hurtRefelectLv = info.hurtRefelectLv;
        armyAttri.hitRestore = info.hitRestore;
        armyAttri.attack = info.attack;
        armyAttri.armyLvTime = info.armylvtime;
        armyAttri.armyLv = info.armyLv;

        List<SkillInfo> skillInfoList = new List<SkillInfo>();
		// i holds the skill count, read once before the loop, and j walks the indices from 0 to i
		// - 1.
		for (int i = info.skillList.Count, j = 0; j < i; j++)
		{
			SkillInfo skillInfo = new SkillInfo();
            skillInfo.skillId = info.skillList[j].skillId;
            skillInfoList.Add(skillInfo);
        }
        armyAttri.skillList = skillInfoList;

        armyAttri.armyStatus = info.armyStatus;
        armyAttri.isHalos = info.isHalos;
        armyAttri.useType = info.useType;

        // When soulMarkInfo is absent, all eight soul stone fields are set to zero explicitly, so
        // a missing soul mark reads as level 0 with no culture counts.
        if (info.soulMarkInfo != null) {
            armyAttri.soulStoneData.attackSoulLv = info.soulMarkInfo.attackSoulLv;
            armyAttri.soulStoneData.attackCultureTimes = info.soulMarkInfo.attackCultureTimes;
            armyAttri.soulStoneData.attackSoulPercentage = info.soulMarkInfo.attackSoulPercentage;
            armyAttri.soulStoneData.defenseSoulLv = info.soulMarkInfo.defenseSoulLv;
            armyAttri.soulStoneData.defenseCultureTimes = info.soulMarkInfo.defenseCultureTimes;
            armyAttri.soulStoneData.defenseSoulPercentage = info.soulMarkInfo.defenseSoulPercentage;
            armyAttri.soulStoneData.dailyCultureTimes = info.soulMarkInfo.dailyCultureTimes;
            armyAttri.soulStoneData.dailyDiamondCultureTimes = info.soulMarkInfo.dailyDiamondCultureTimes;
        }else {
            armyAttri.soulStoneData.attackSoulLv = 0;
            armyAttri.soulStoneData.attackCultureTimes = 0;
            armyAttri.soulStoneData.attackSoulPercentage = 0;
            armyAttri.soulStoneData.defenseSoulLv = 0;
            armyAttri.soulStoneData.defenseCultureTimes = 0;
            armyAttri.soulStoneData.defenseSoulPercentage = 0;
            armyAttri.soulStoneData.dailyCultureTimes = 0;
            armyAttri.soulStoneData.dailyDiamondCultureTimes = 0;
        }
        // practiceTime is copied in both branches, whether or not soul mark info was present.
        armyAttri.practiceTime = info.practiceTime;
        return armyAttri;
    }
}
