/*
 * Holds every game configuration table as a static dataset and loads them from asset bundles.
 * Startup first obtains a VersionHolder that lists the tables, either LoadXMLHolder from built-in
 * resources or LoadUpdateXMLHolder from the server. Per-table coroutines then fetch each bundle,
 * either writing its raw bytes under persistentDataPath/xml or reading it back from there, and
 * pass the bundle's text to SaveSingleXML, which picks the matching dataset by table name and
 * calls its Load. The six tables named in delayLoadCfgStr are instead queued in
 * cfgNameList/cfgTextList and parsed later on background threads by DelayLoadCfg, with
 * DelaySingleCfgLoadOver counting how many have finished. Game code reads rows through the static
 * Get wrappers, each a direct GetTemplate call on one dataset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static, so the datasets, the holders and all load counters are shared across the
/// whole process and are not tied to any scene or object lifetime.
/// </summary>
public class XMLManager
{
    #region 变量
    /// <summary>
    /// 版本holder
    /// </summary>
    public static VersionHolder xmlHolder = null;
    /// <summary>
    /// 准备好的versionholder(延迟加载一些表)
    /// </summary>
    public static VersionHolder readyxmlHolder = null;

    /// <summary>
    /// Names of the tables whose parsing is deferred to background threads, joined with '#'.
    /// Callers test it with string.Contains, a substring test on the joined string rather than a
    /// split list. Each name here has a SaveSingleXML case that calls DelaySingleCfgLoadOver, which
    /// is how the completion counter reaches delayLoadCfgDesignNum.
    /// </summary>
    public static string delayLoadCfgStr = "t_base_monster#t_base_buff#t_base_skilldetailed#t_base_task#t_base_instance#t_base_godequip";
    /// <summary>
    /// Parallel to cfgTextList: the entry at index i in both lists describes one deferred table.
    /// Both download paths always add to the two lists together, and ThreadLoadXML reads them by
    /// that shared index.
    /// </summary>
    public static List<string> cfgNameList = new List<string>();
    /// <summary>
    /// Full text of each deferred table, taken from the bundle's TextAsset and kept in memory until
    /// every deferred table has been parsed and DelaySingleCfgLoadOver clears the list.
    /// </summary>
    public static List<string> cfgTextList = new List<string>();
    /// <summary>
    /// Must equal the number of names in delayLoadCfgStr, which is six. IsDelayLoadCfgOver compares
    /// the completion counter against this value with exact equality, so if the two disagree the
    /// queued lists are never cleared.
    /// </summary>
    public static int delayLoadCfgDesignNum = 6;
    /// <summary>
    /// Raised atomically by worker threads through Interlocked.Increment. Nothing in this class
    /// sets it back to 0, so any later round of deferred parsing starts counting from the previous
    /// total.
    /// </summary>
    public static int delayLoadCfgOverNum = 0;
    /// <summary>
    /// 表的个数
    /// </summary>
    public static int xmlCount = 0;
    /// <summary>
    /// 正在加载的表编号
    /// </summary>
    public static int bundleNum = 0;
    /// <summary>
    /// 需要更新的资源数量
    /// </summary>
    public static int needUpdateNum = 0;
    #region 

    /// <summary>
    /// Monster表
    /// </summary>
    public static T_base_monster_DataSet baseMonsterDS = new T_base_monster_DataSet();
    /// <summary>
    /// 军队表
    /// </summary>
    public static T_base_army_DataSet armyDS = new T_base_army_DataSet();
    /// <summary>
    /// 对战押注表
    /// </summary>
    public static T_base_bet betDS = new T_base_bet();
    /// <summary>
    /// 对战聊天表
    /// </summary>
    public static t_base_arena_chat arenaChatDS = new t_base_arena_chat();
    /// <summary>
    /// 英雄表
    /// </summary>
    public static T_base_hero_DataSet heroDs = new T_base_hero_DataSet();
    /// <summary>
    /// 副本部队
    /// </summary>
    public static T_instacne_monster_DataSet instanceMonsterDS = new T_instacne_monster_DataSet();
    /// <summary>
    /// 副本表
    /// </summary>
    public static T_base_instance_DataSet baseInstanceDS = new T_base_instance_DataSet();
    /// <summary>
    /// 升星表
    /// </summary>
    public static T_base_upstar_DataSet baseUpstarDS = new T_base_upstar_DataSet();
    /// <summary>
    /// 根骨表
    /// </summary>
    public static T_base_quality_DataSet baseQualityDS = new T_base_quality_DataSet();
    /// <summary>
    /// 命格表
    /// </summary>
    public static T_base_fatalism_DataSet baseFatalismDS = new T_base_fatalism_DataSet();
    /// <summary>
    /// 领袖属性表
    /// </summary>
    public static T_base_leaderskill_DataSet baseLeaderskillDS = new T_base_leaderskill_DataSet();
    /// <summary>
    /// 酒馆关卡
    /// </summary>
    public static T_base_chapterinfo_DataSet baseChapterInfoDS = new T_base_chapterinfo_DataSet();
    /// <summary>
    /// 阵破
    /// </summary>
    public static T_base_armybreak_DataSet baseArmyBreakDS = new T_base_armybreak_DataSet();
    /// <summary>
    /// 英雄经验表
    /// </summary>
    public static T_base_exp_DataSet baseHeroexpDS = new T_base_exp_DataSet();
    /// <summary>
    /// 各种配置表
    /// </summary>
    public static T_base_config_DataSet baseConfigDS = new T_base_config_DataSet();
    /// <summary>
    /// 道具表
    /// </summary>
    public static T_base_item_DataSet baseItemDS = new T_base_item_DataSet();
    /// <summary>
    /// 错误码表
    /// </summary>
    public static T_base_errorcode_DataSet baseErrorCodeDS = new T_base_errorcode_DataSet();
    /// <summary>
    /// 体力Base表
    /// </summary>
    public static T_base_energy_DataSet baseEnergyDS = new T_base_energy_DataSet();
    /// <summary>
    /// 兑换Base表
    /// </summary>
    public static T_base_exchange_DataSet baseExchangeDS = new T_base_exchange_DataSet();
    /// <summary>
    /// 装备Base表
    /// </summary>
    public static T_base_equip_DataSet baseEquipDS = new T_base_equip_DataSet();
    /// <summary>
    /// 战斗强化名称表
    /// </summary>
    public static T_base_fightattrname_DataSet baseFightattrnameDS = new T_base_fightattrname_DataSet();
    /// <summary>
    /// Purchase table, filled by the t_base_purchase case of SaveSingleXML and read through
    /// GetBasePurchaseDSTplt.
    /// </summary>
    public static T_base_purchase_DataSet basePurchaseDS = new T_base_purchase_DataSet();
    /// <summary>
    /// 战斗强化表
    /// </summary>
    public static T_base_strengthen_DataSet baseStrengthenDS = new T_base_strengthen_DataSet();
    /// <summary>
    /// 称号表
    /// </summary>
    public static T_base_outfit_DataSet baseOutfitDS = new T_base_outfit_DataSet();
    /// <summary>
    /// 演武场表
    /// </summary>
    public static T_base_laddermatch_DataSet baseLaddermatchDS = new T_base_laddermatch_DataSet();
    /// <summary>
    /// 排行奖励
    /// </summary>
    public static T_base_rankaward_DataSet baseRankAwardDS = new T_base_rankaward_DataSet();
    /// <summary>
    /// 表内文字表
    /// </summary>
    public static T_content_DataSet contentDS = new T_content_DataSet();
    /// <summary>
    /// Vip表
    /// </summary>
    public static T_base_vip_DataSet baseVipDS = new T_base_vip_DataSet();
    /// <summary>
    /// 签到表
    /// </summary>
    public static T_base_sign_DataSet baseSignDS = new T_base_sign_DataSet();
    /// <summary>
    /// 任务表
    /// </summary>
    public static T_base_task_DataSet baseTaskDs = new T_base_task_DataSet();

    /// <summary>
    /// Like the DataSet-suffixed fields above, these table objects expose Load(string) for
    /// SaveSingleXML and GetTemplate for the wrappers below.
    /// </summary>
    public static T_base_skillcommon baseSkillcommonDS = new T_base_skillcommon();

    /// <summary>
    /// One of the deferred tables: it is parsed on a DelayLoadCfg worker thread, so it stays empty
    /// until that thread has finished.
    /// </summary>
    public static T_base_skilldetailed baseSkilldetailedDS = new T_base_skilldetailed();

    /// <summary>
    /// Also deferred, so it is filled on a worker thread rather than during the download coroutine.
    /// </summary>
    public static T_base_buff baseBuffDS = new T_base_buff();

    public static T_sevice_list servicListDS = new T_sevice_list();

    /// <summary>
    /// Keyed by string rather than int; GetModeShowInfo passes a string key.
    /// </summary>
    public static T_base_modelshow modelShowInfo = new T_base_modelshow();

    public static T_base_ai baseAi = new T_base_ai();

    /// <summary>
    /// Filled from the t_base_instance_monster case, which is separate from the t_instance_monster
    /// table that feeds instanceMonsterDS.
    /// </summary>
    public static T_base_instance_monster baseInstanceMonster = new T_base_instance_monster();
    public static T_base_copter_instance copterInstance = new T_base_copter_instance();
    public static T_base_copter_award copterAward = new T_base_copter_award();

    /// <summary>
    /// Each of these is filled by the SaveSingleXML case whose string matches its table name and is
    /// read through one getter in the region below.
    /// </summary>
    public static T_base_name baseName = new T_base_name();
    public static T_base_error baseError = new T_base_error();
    public static T_base_synthetic_system baseSyntheticSystem = new T_base_synthetic_system();
    public static T_base_recruit_award baseRecruitAward = new T_base_recruit_award();
    public static T_base_recruit_award_detail baseRecruitAwardDetail = new T_base_recruit_award_detail();
    public static T_base_head_img baseHeadImg = new T_base_head_img();
    public static T_base_story baseStory = new T_base_story();
    public static T_base_guide baseGuide = new T_base_guide();
    public static T_base_awards baseAwards = new T_base_awards();
    public static T_base_world_tree_grow baseWorldTree = new T_base_world_tree_grow();
    public static T_base_world_tree_level baseWorldTreeLevel = new T_base_world_tree_level();
    public static T_base_army_train baseArmyTrain = new T_base_army_train();

    /// <summary>
    /// The two mine tables use DataSet-suffixed types, and their getters return the matching
    /// template types.
    /// </summary>
    public static T_base_mine_info_DataSet baseMineInfo = new T_base_mine_info_DataSet();
    public static T_base_mine_output_DataSet baseMineOutput = new T_base_mine_output_DataSet();

    /// <summary>
    /// Keyed by string; GetCopterAttr forwards a string key.
    /// </summary>
    public static T_base_copter_attr baseCopterAttr = new T_base_copter_attr();

    public static T_base_activity_fund baseActivityFund = new T_base_activity_fund();
    public static T_base_activity_seven baseActivitySeven = new T_base_activity_seven();
    public static T_base_activity_level baseActivityLevel = new T_base_activity_level();
    public static T_base_activity_online baseActivityOnline = new T_base_activity_online();
    /// <summary>
    /// Its getter needs two integers, a key and a type, so lookups here are not by a single id.
    /// </summary>
    public static T_base_activity_rebate baseActivityRebate = new T_base_activity_rebate();
    public static T_base_activity_recharge baseActivityRecharge = new T_base_activity_recharge();

    /// <summary>
    /// Looked up by string key through GetFightParameter.
    /// </summary>
    public static T_base_fight_parameter baseFightParameter = new T_base_fight_parameter();

    /// <summary>
    /// A lookup here returns a dictionary of templates rather than a single row; see
    /// GetConditionGuide.
    /// </summary>
    public static T_base_condition_guide baseConditionGuid = new T_base_condition_guide();

    public static T_base_stone_DataSet baseStone = new T_base_stone_DataSet();
    public static T_base_stone_synthesis baseStoneSynthsis = new T_base_stone_synthesis();

    public static T_base_halos baseHalos = new T_base_halos();
    public static T_base_halos_random baseHalosRandom = new T_base_halos_random();

    public static T_base_gang_boss baseGangBoss = new T_base_gang_boss();
    public static T_base_gang_boss_level baseGangBossLevel = new T_base_gang_boss_level();
    public static T_base_gang_level baseGangLevel = new T_base_gang_level();
    public static T_base_gang_bass_instance baseGangBassInstance = new T_base_gang_bass_instance();
    public static T_base_gang_shop baseGangShop = new T_base_gang_shop();

    public static T_base_activity_challenge baseActiveChallege = new T_base_activity_challenge();
    public static T_base_activity_daily_recharge baseDailyRecharge = new T_base_activity_daily_recharge();

    /// <summary>
    /// Deferred table: it is parsed on a worker thread and counted by DelaySingleCfgLoadOver.
    /// </summary>
    public static T_base_godequip baseGodequip = new T_base_godequip();

    public static T_base_activity_challenge_sale baseActiveChallegeSale = new T_base_activity_challenge_sale();

    public static T_base_tips baseTips = new T_base_tips();
    public static T_base_relicwar baseRelic = new T_base_relicwar();

    /// <summary>
    /// Filled by the t_game_update case, whose name differs from this field's type name; this class
    /// offers no getter for it.
    /// </summary>
    public static T_base_update baseUpdate = new T_base_update();

    public static T_base_practice basePractice = new T_base_practice();
    public static T_base_practice_level basePracticeLevel = new T_base_practice_level();

    /// <summary>
    /// A DataSet-suffixed type, read through GetHeroCollection.
    /// </summary>
    public static T_base_hero_collection_DataSet baseHeroCollection = new T_base_hero_collection_DataSet();

    public static T_base_battlefield_reward baseBattleFieldReward = new T_base_battlefield_reward();
    public static T_base_battlefield_store baseBattleFieldStore = new T_base_battlefield_store();

    public static T_base_activity_money_tree baseActivityMoneyTree = new T_base_activity_money_tree();
    public static T_base_activity_treasure_house baseActivityTreasureHouse = new T_base_activity_treasure_house();
    public static T_base_activity_treasure_house_time baseActivityTreasureHouseTimes = new T_base_activity_treasure_house_time();
    /// <summary>
    /// 远征宝箱配置
    /// </summary>
    public static T_base_explorebox baseExploreBox = new T_base_explorebox();

    /// <summary>
    /// 远征事件配置
    /// </summary>
    public static T_base_exploreevent baseExploreEvent = new T_base_exploreevent();

    /// <summary>
    /// 远征之心配置
    /// </summary>
    public static T_base_exploreheart baseExploreHeart = new T_base_exploreheart();

    /// <summary>
    /// 远征的地图配置
    /// </summary>
    public static T_base_exploremap baseExploreMap = new T_base_exploremap();

    /// <summary>
    /// 远征的队伍部队配置
    /// </summary>
    public static T_base_exploremonster baseExploreMonster = new T_base_exploremonster();

    /// <summary>
    /// 七日挑战
    /// </summary>
    public static T_base_activity_seven_recharge baseActivitySevenRecharge = new T_base_activity_seven_recharge();

    /// <summary>
    /// 活动双倍表
    /// </summary>
    public static T_base_activity_DailyDouble baseActivityDouble = new T_base_activity_DailyDouble();

    /// <summary>
    /// 离线训练钻石加成
    /// </summary>
    public static T_base_diamond_add_train baseDiamondAdd = new T_base_diamond_add_train();

    /// <summary>
    /// 战魂经验配置
    /// </summary>
    public static T_base_soul_exp baseSoulExp = new T_base_soul_exp();

    /// <summary>
    /// 战魂加成配置
    /// </summary>
    public static T_base_soul_fighttype baseSoulFight = new T_base_soul_fighttype();

    /// <summary>
    /// The three team tables use DataSet-suffixed types and are filled by the t_base_team_map_diff,
    /// t_base_team_map_type and t_base_team_monster cases.
    /// </summary>
    public static T_base_team_map_diff_DataSet baseTeamBrush = new T_base_team_map_diff_DataSet();
    public static T_base_team_map_type_DataSet baseTeamInstance = new T_base_team_map_type_DataSet();
    public static T_base_team_monster_DataSet baseTeamMonster = new T_base_team_monster_DataSet();

    public static T_base_bestrong baseStronger = new T_base_bestrong();

    /// <summary>
    /// Filled by the last case in SaveSingleXML, t_base_activity_rechargeback.
    /// </summary>
    public static T_base_activity_rechargeback baseActivityRechargeback = new T_base_activity_rechargeback();

    #endregion

    #endregion

    #region 获取XMLTemplate接口
    /// <summary>
    /// baseMonsterDS is a deferred table, so rows only exist once a DelayLoadCfg worker has run
    /// SaveSingleXML for t_base_monster; check IsDelayLoadCfgOver before relying on the result.
    /// </summary>
    public static T_base_monster_Template GetMonsterTplt(int key)
    {
        return baseMonsterDS.GetTemplate(key);
    }

    public static T_base_army_Template GetArmyTplt(int key)
    {
        return armyDS.GetTemplate(key);
    }

    public static T_base_bet_Template GetBetTplt(int key)
    {
        return betDS.GetTemplate(key);
    }

    /// <summary>
    /// Returns the chat template type declared by t_base_arena_chat, whose name differs from the
    /// dataset's.
    /// </summary>
    public static T_base_army_Chat_template GetArenaChatDs(int key)
    {
        return arenaChatDS.GetTemplate(key);
    }

    public static T_base_hero_Template GetHeroTplt(int key)
    {
        return heroDs.GetTemplate(key);
    }

    public static T_instacne_monster_Template GetInstanceMonsterTplt(int key)
    {
        return instanceMonsterDS.GetTemplate(key);
    }

    /// <summary>
    /// Reads a deferred table (t_base_instance), so the rows are only present after background
    /// parsing has finished.
    /// </summary>
    public static T_base_instance_Template GetbaseInstanceDSTplt(int key)
    {
        return baseInstanceDS.GetTemplate(key);
    }

    public static T_base_upstar_Template GetBaseUpstatrDSTplt(int key)
    {
        return baseUpstarDS.GetTemplate(key);
    }

    public static T_base_quality_Template GetBaseQualityDSTplt(int key)
    {
        return baseQualityDS.GetTemplate(key);
    }

    public static T_base_fatalism_Template GetBaseFatalismDSTplt(int key)
    {
        return baseFatalismDS.GetTemplate(key);
    }

    public static T_base_leaderskill_Tempate GetBaseLeaderskillDSTplt(int key)
    {
        return baseLeaderskillDS.GetTemplate(key);
    }

    public static T_base_chapterinfo_Template GetBaseChapterInfoDSTplt(int key)
    {
        return baseChapterInfoDS.GetTemplate(key);
    }

    public static T_base_armybreak_Template GetBaseArmyBreakDSTplt(int key)
    {
        return baseArmyBreakDS.GetTemplate(key);
    }

    public static T_base_exp_Template GetBaseHeroexpDSTplt(int key)
    {
        return baseHeroexpDS.GetTemplate(key);
    }

    /// <summary>
    /// The config table is keyed by string, not int.
    /// </summary>
    public static T_base_config_Template GetBaseConfigDSTplt(string key)
    {
        return baseConfigDS.GetTemplate(key);
    }

    public static T_base_item_Template GetBaseItemSDTplt(int key)
    {
        return baseItemDS.GetTemplate(key);
    }

    public static T_base_errorcode_Template GetBaseErrorCodeDSTplt(int key)
    {
        return baseErrorCodeDS.GetTemplate(key);
    }

    public static T_base_energy_Template GetBaseEnergyDSTplt(int key)
    {
        return baseEnergyDS.GetTemplate(key);
    }

    public static T_base_exchange_Template GetbaseExchangeDSTplt(int key)
    {
        return baseExchangeDS.GetTemplate(key);
    }

    public static T_base_equip_Template GetBaseEquipDSTplt(int key)
    {
        return baseEquipDS.GetTemplate(key);
    }

    public static T_base_fightattrname_Template GetBaseFightattrnameDSTplt(string key)
    {
        return baseFightattrnameDS.GetTemplate(key);
    }

    public static T_base_purchase_Template GetBasePurchaseDSTplt(int key)
    {
        return basePurchaseDS.GetTemplate(key);
    }

    public static T_base_strengthen_Template GetBaseStrengthenDSTplt(int key)
    {
        return baseStrengthenDS.GetTemplate(key);
    }

    public static T_base_outfit_Template GetBaseOutfitDSTplt(int key)
    {
        return baseOutfitDS.GetTemplate(key);
    }

    public static T_base_laddermatch_Template GetBaseLaddermatchDSTplt(int key)
    {
        return baseLaddermatchDS.GetTemplate(key);
    }

    public static T_base_rankaward_Template GetBaseRankAwardDSTplt(int key)
    {
        return baseRankAwardDS.GetTemplate(key);
    }

    /// <summary>
    /// Returns the content string itself rather than a template object.
    /// </summary>
    public static string GetContentDSTplt(int key)
    {
        return contentDS.GetTemplate(key);
    }

    public static T_base_vip_Template GetBaseVipDSTplt(int key)
    {
        return baseVipDS.GetTemplate(key);
    }

    public static T_base_sign_Template GetBaseSingDSTplt(int key)
    {
        return baseSignDS.GetTemplate(key);
    }

    /// <summary>
    /// Task rows come from a deferred table and are filled off the main thread by ThreadLoadXML.
    /// </summary>
    public static T_base_task_Template GetBaseTaskDsTplt(int key)
    {
        return baseTaskDs.GetTemplate(key);
    }

    public static T_base_skillcommon_Template GetSkillCommonDSTplt(int key)
    {
        return baseSkillcommonDS.GetTemplate(key);
    }

    /// <summary>
    /// Deferred table: the rows are present only once its worker thread has finished Load.
    /// </summary>
    public static T_base_skilldetailed_Template GetSkilldetailedDSTplt(int key)
    {
        return baseSkilldetailedDS.GetTemplate(key);
    }

    /// <summary>
    /// Deferred table, filled by a DelayLoadCfg worker.
    /// </summary>
    public static T_base_buff_Template GetbuffDSTplt(int key)
    {
        return baseBuffDS.GetTemplate(key);
    }

    public static T_sevice_list_Template GetServicListDS(int key)
    {
        return servicListDS.GetTemplate(key);
    }

    /// <summary>
    /// Keyed by string; forwards straight to modelShowInfo.
    /// </summary>
    public static T_base_modelshow_Template GetModeShowInfo(string key)
    {
        return modelShowInfo.GetTemplate(key);
    }
    public static T_base_ai_Template GetAi(int key)
    {
        return baseAi.GetTemplate(key);
    }
    public static T_base_instance_monster_Template GetInstanceMonster(int key)
    {
        return baseInstanceMonster.GetTemplate(key);
    }
    public static T_base_copter_instance_Template GetCopterInstance(int key)
    {
        return copterInstance.GetTemplate(key);
    }
    public static T_base_copter_award_Template GetCopterAward(int key)
    {
        return copterAward.GetTemplate(key);
    }
    public static T_base_name_Template GetBaseName(int key)
    {
        return baseName.GetTemplate(key);
    }
    public static T_base_error_Template GetBaseError(int key)
    {
        return baseError.GetTemplate(key);
    }
    public static T_base_synthetic_systemo_Template GetSyntheticSystem(int key)
    {
        return baseSyntheticSystem.GetTemplate(key);
    }
    public static T_base_recruit_award_Template GetRecruitAward(int key)
    {
        return baseRecruitAward.GetTemplate(key);
    }
    public static T_base_recruit_award_detail_Template GetRecruitAwardDetail(int key)
    {
        return baseRecruitAwardDetail.GetTemplate(key);
    }
    public static T_base_head_img_Template GetHeadImg(int key)
    {
        return baseHeadImg.GetTemplate(key);
    }
    public static T_base_story_Template GatStory(int key)
    {
        return baseStory.GetTemplate(key);
    }
    /// <summary>
    /// Returns the whole dictionary of guide templates stored under this key, not a single
    /// template.
    /// </summary>
    public static Dictionary<int, T_base_guide_Template> GetGuide(int key)
    {
        return baseGuide.GetTemplate(key);
    }
    public static T_base_awards_Template GetBaseAwards(int key)
    {
        return baseAwards.GetTemplate(key);
    }
    public static T_base_world_tree_Template GetWorldTree(int key)
    {
        return baseWorldTree.GetTemplate(key);
    }
    public static T_world_tree_level_Template GetWorldTreeLevel(int key)
    {
        return baseWorldTreeLevel.GetTemplate(key);
    }
    public static T_base_army_train_Template GetArmyTrain(int key)
    {
        return baseArmyTrain.GetTemplate(key);
    }

    public static T_base_mine_info_Tempate GetMineInfo(int key)
    {
        return baseMineInfo.GetTemplate(key);
    }

    public static T_base_mine_output_Tempate GetMineOutput(int key)
    {
        return baseMineOutput.GetTemplate(key);
    }

    public static T_base_copter_attr_Template GetCopterAttr(string key)
    {
        return baseCopterAttr.GetTemplate(key);
    }
    public static T_base_activity_fund_Template GetActivityFund(int key)
    {
        return baseActivityFund.GetTemplate(key);
    }
    public static T_base_activity_seven_Template GetActivitySeven(int key)
    {
        return baseActivitySeven.GetTemplate(key);
    }
    public static T_base_activity_level_Template GetActivityLevel(int key)
    {
        return baseActivityLevel.GetTemplate(key);
    }
    public static T_base_activity_online_Template GetActivityOnline(int key)
    {
        return baseActivityOnline.GetTemplate(key);
    }
    /// <summary>
    /// Both values are passed through to baseActivityRebate.GetTemplate.
    /// </summary>
    public static T_base_activity_rebate_Template GetActivityRebate(int key, int type)
    {
        return baseActivityRebate.GetTemplate(key, type);
    }
    public static T_base_activity_recharge_Template GetActivityRecharge(int key)
    {
        return baseActivityRecharge.GetTemplate(key);
    }
    public static T_base_fight_parameter_Template GetFightParameter(string key)
    {
        return baseFightParameter.GetTemplate(key);
    }
    /// <summary>
    /// Like GetGuide, this returns a dictionary of templates per key.
    /// </summary>
    public static Dictionary<int, T_base_condition_guide_Template> GetConditionGuide(int key)
    {
        return baseConditionGuid.GetTemplate(key);
    }

    public static T_base_stone_Template GetBaseStone(int key)
    {
        return baseStone.GetTemplate(key);
    }
    public static T_base_stone_synthesis_Template GetStoneSynthsis(int key)
    {
        return baseStoneSynthsis.GetTemplate(key);
    }
    public static T_base_halos_Template GetHalos(int key)
    {
        return baseHalos.GetTemplate(key);
    }
    public static T_base_halos_random_Template GetHalosRandom(int key)
    {
        return baseHalosRandom.GetTemplate(key);
    }
    public static T_base_gang_boss_Template GetGangBoss(int key)
    {
        return baseGangBoss.GetTemplate(key);
    }

    public static T_base_gang_boss_level_Template GetGangBossLevel(int key)
    {
        return baseGangBossLevel.GetTemplate(key);
    }
    public static T_base_gang_level_Template GetGangLevel(int key)
    {
        return baseGangLevel.GetTemplate(key);
    }
    public static T_base_gang_bass_instance_Template GetGangBassInstance(int key)
    {
        return baseGangBassInstance.GetTemplate(key);
    }
    public static T_base_gang_shop_Template GetGangShop(int key)
    {
        return baseGangShop.GetTemplate(key);
    }

    public static T_base_activity_challenge_Template GetActiveChallege(int key)
    {
        return baseActiveChallege.GetTemplate(key);
    }
    public static T_base_activity_daily_recharge_Template GetDailyRecharge(int key)
    {
        return baseDailyRecharge.GetTemplate(key);
    }

    /// <summary>
    /// Deferred table (t_base_godequip), filled on a worker thread.
    /// </summary>
    public static T_base_godequip_Template GetGodequip(int key)
    {
        return baseGodequip.GetTemplate(key);
    }

    public static T_base_activity_challenge_sale_Template GetActiveChallegeSale(int key)
    {
        return baseActiveChallegeSale.GetTemplate(key);
    }

    public static T_base_tipse_Template GetBaseTips(int key)
    {
        return baseTips.GetTemplate(key);
    }
    public static T_base_relicwar_Template GetBaseRelic(int key)
    {
        return baseRelic.GetTemplate(key);
    }
    public static T_base_practice_Template GetBasePractice(int key)
    {
        return basePractice.GetTemplate(key);
    }
    public static T_base_practice_level_Template GetPracticeLevel(int key)
    {
        return basePracticeLevel.GetTemplate(key);
    }
    public static T_base_hero_collection_Template GetHeroCollection(int key)
    {
        return baseHeroCollection.GetTemplate(key);
    }
    public static T_base_battlefield_reward_Template GetBattleFieldReward(int key)
    {
        return baseBattleFieldReward.GetTemplate(key);
    }
    public static T_base_battlefield_store_Template GetBattleFieldStore(int key)
    {
        return baseBattleFieldStore.GetTemplate(key);
    }
    public static T_base_activity_money_tree_Template GetActivityMoneyTree(int key)
    {
        return baseActivityMoneyTree.GetTemplate(key);
    }
    public static T_base_activity_treasure_house_Template GetActivityTreasureHouse(int key)
    {
        return baseActivityTreasureHouse.GetTemplate(key);
    }
    public static T_base_activity_treasure_house_time_Template GetActivityTreasureHouseTimes(int key)
    {
        return baseActivityTreasureHouseTimes.GetTemplate(key);
    }

    /// <summary>
    /// 获取远征宝箱表
    /// </summary>
    /// <param name="key">宝箱ID</param>
    public static T_base_explorebox_Template GetExploreBos(int key)
    {
        return baseExploreBox.GetTemplate(key);
    }

    /// <summary>
    /// 获取远征事件表
    /// </summary>
    /// <param name="key">事件ID</param>
    public static T_base_exploreevent_Template GetEExploreEvent(int key)
    {
        return baseExploreEvent.GetTemplate(key);
    }

    /// <summary>
    /// 获取远征之心表  和远征商店表
    /// </summary>
    /// <param name="key">之心ID   远征商店ID</param>
    public static T_base_exploreheart_Template GetExploreHeart(int key)
    {
        return baseExploreHeart.GetTemplate(key);
    }

    /// <summary>
    /// 获取远征地图表
    /// </summary>
    /// <param name="key">地图ID</param>
    public static T_base_exploremap_Template GetExploreMap(int key)
    {
        return baseExploreMap.GetTemplate(key);
    }

    /// <summary>
    /// 获取远征队伍配置
    /// </summary>
    /// <param name="key">配置ID</param>
    public static T_base_exploremonster_Template GetExploreMonster(int key)
    {
        return baseExploreMonster.GetTemplate(key);
    }

    /// <summary>
    /// 获取七日活动表
    /// </summary>
    public static T_base_activity_seven_recharge_Template GetActivitySevenRecharge(int key)
    {
        return baseActivitySevenRecharge.GetTemplate(key);
    }
    /// <summary>
    /// 获取活动双倍时间
    /// </summary>
    public static T_base_activity_daily_double GetActivityDouble(int key)
    {
        // The return type has no _Template suffix; it is whatever baseActivityDouble.GetTemplate
        // yields.
        return baseActivityDouble.GetTemplate(key);
    }

    /// <summary>
    /// 获取离线训练加速
    /// </summary>
    public static T_base_diamond_add_train_Template GetDiamondAddTrain(int key)
    {
        return baseDiamondAdd.GetTemplate(key);
    }

    /// <summary>
    /// 获取战魂经验配置
    /// </summary>
    public static T_base_soul_exp_Template GetSoulExp(int key)
    {
        return baseSoulExp.GetTemplate(key);
    }
    /// <summary>
    /// 获取战魂属性加成配置
    /// </summary>
    public static T_base_soul_fighttypexp_Template GetSoulFight(int key)
    {
        return baseSoulFight.GetTemplate(key);
    }
    /// <summary>
    /// 获取队伍副本刷新表
    /// </summary>
    public static T_base_team_map_diff_Template GetTeamBrush(int key)
    {
        return baseTeamBrush.GetTemplate(key);
    }
    /// <summary>
    /// 获取队伍副本表
    /// </summary>
    public static T_base_team_map_type_Template GetTeamInstance(int key)
    {
        return baseTeamInstance.GetTemplate(key);
    }
    /// <summary>
    /// 获取队伍副本部队表
    /// </summary>
    public static T_base_team_monster_Template GetTeamMonster(int key)
    {
        return baseTeamMonster.GetTemplate(key);
    }

    /// <summary>
    /// 变强表
    /// </summary>
    public static T_base_bestrong_Template GetBaseStronger(int key)
    {
        return baseStronger.GetTemplate(key);
    }

    /// <summary>
    /// 获取返利表
    /// </summary>
    public static T_base_activity_rechargeback_Template GetBaseActivityRechargeback(int key)
    {
        // The table behind this getter is filled by the final case of SaveSingleXML.
        return baseActivityRechargeback.GetTemplate(key);
    }

    #endregion

    #region  获取开始加载VersionHolder,下载表接口
    /// <summary>
    /// 获取开始加载VersionHolder
    /// </summary>
    public static IEnumerator LoadXMLHolder(System.Action action)
    {
        // Reset together with the holder, so the counter starts at 0 for each load pass.
        bundleNum = 0;
        xmlHolder = null;
        // Resources.Load searches the Resources folders. The cast throws if the asset has another
        // type, and a missing asset gives null, which makes the next line throw.
        xmlHolder = (VersionHolder)Resources.Load("XmlScripTable");
        // xmlCount is the number of table entries listed in the holder's content.
        xmlCount = xmlHolder.content.Count;
        // The load above is synchronous; yielding a plain object only makes Unity resume this
        // coroutine on the next frame.
        yield return xmlHolder;
        // Called only after xmlHolder and xmlCount are set, so the callback can start the
        // per-table downloads.
        action();
    }

    #region

    public static IEnumerator LoadUpdateXMLHolder(string version, System.Action action)
    {
        // Reset on every call, even when the existing holder is kept.
        bundleNum = 0;
        // Only downloads when no holder exists yet. If one is already loaded, for example by
        // LoadXMLHolder, the network is skipped and action runs at once.
        if (null == xmlHolder)
        {
            // For version "12" this gives "xml12/XmlUpdateScriptTable"; GetUrl with type 0 then
            // adds the platform and channel folder and the ".assetbundle" extension.
            string path = "xml" + version + "/" + "XmlUpdateScriptTable";
            WWW www = new WWW(XMLManager.GetUrl(path, 0));
            // Suspends the coroutine until the request completes or fails.
            yield return www;
            if (www.error == null)
            {
                // An empty bundle, or one without a main asset, leaves xmlHolder null, but action
                // still runs so the caller's flow continues.
                if (null == www.assetBundle || null == www.assetBundle.mainAsset)
                {
                    action();
                }
                else
                {
                    // The as-cast gives null if the main asset is not a VersionHolder, and the
                    // next line would then throw.
                    xmlHolder = www.assetBundle.mainAsset as VersionHolder;
                    xmlCount = xmlHolder.content.Count;
                    // Unload(false) releases the bundle container but keeps objects already loaded
                    // from it, so xmlHolder stays usable.
                    www.assetBundle.Unload(false);
                    action();
                }
            }
            else
            {
                // A failed request is logged and treated like "no update": xmlHolder stays null
                // and the callback still runs.
                Debugger.LogError("LoadUpdateXMLHolder no update：" + www.error);
                action();
            }
        }
        else
        {
            action();
        }
    }

    /// <summary>
    /// Fetches the same update table as LoadUpdateXMLHolder but stores it in readyxmlHolder and
    /// never touches xmlHolder. It reports the holder's fileSize to the caller, and every failure
    /// path reports 0, so a 0 means either nothing to fetch or a failed request.
    /// </summary>
    public static IEnumerator LoadUpdateXMLHolderSize(string version, System.Action<int> action)
    {
        string path = "xml" + version + "/" + "XmlUpdateScriptTable";
        // Unlike LoadUpdateXMLHolder, this always downloads, whatever xmlHolder holds.
        WWW www = new WWW(XMLManager.GetUrl(path, 0));
        yield return www;
        if (www.error == null)
        {
            if (null == www.assetBundle || null == www.assetBundle.mainAsset)
            {
                action(0);
            }
            else
            {
                // Kept in readyxmlHolder, apart from the active holder, so the size can be shown
                // before anything is applied.
                readyxmlHolder = www.assetBundle.mainAsset as VersionHolder;
                // The fileSize read on the next line comes from the loaded object, which
                // Unload(false) leaves intact.
                www.assetBundle.Unload(false);
                action(readyxmlHolder.fileSize);
            }
        }
        else
        {
            // Logged as a warning; the caller receives 0 as the size.
            Debugger.LogWarning("XmlUpdateScriptTable加载资源异常信息：" + www.error);
            action(0);
        }
    }
    #endregion

    /// <summary>
    /// 检测更新差异单个Excel
    /// </summary>                                              
    public static IEnumerator DownLoadAndSaveXMLFromPacket(string name, System.Action action)
    {
        // Path type 1 reads from the packaged asset path; for name "t_base_hero" on Android the
        // URL is CC_AndroidAssetPath + "xml/t_base_hero.assetbundle". The using block disposes the
        // WWW when the coroutine leaves it.
        using (WWW www = new WWW(XMLManager.GetUrl("xml/" + name, 1)))
        {
            yield return www;
            // The two checks are independent: a failure is logged here, the success branch below
            // is skipped, and action still runs at the end.
            if (www.error != null)
            {
                Debugger.LogError("加载资源异常信息：" + www.error);
            }
            if (www.error == null)
            {
                AssetBundle bundle = www.assetBundle;
                // When HUDFPSGUI.instance.IsOpenHeat is true, the table is only written to disk
                // below: its text is neither parsed nor queued, and needUpdateNum is not raised.
                if (HUDFPSGUI.instance.IsOpenHeat == false)
                {
                    // The table key is the TextAsset's own name inside the bundle, not the name
                    // argument used for the URL.
                    string cfgName = (bundle.mainAsset as TextAsset).name;
                    string cfgText = (bundle.mainAsset as TextAsset).text;
                    // Substring test on the '#'-joined list; a match sends the table to the
                    // background-parsing queue instead of parsing it now.
                    if (delayLoadCfgStr.Contains(cfgName))
                    {
                        // Name and text are appended in the same step so they keep the same index
                        // for ThreadLoadXML.
                        cfgNameList.Add(cfgName);
                        cfgTextList.Add(cfgText);
                    }
                    else
                    {
                        // Non-deferred tables are parsed right away, inside this coroutine on the
                        // main thread.
                        SaveSingleXML(cfgName, cfgText);
                    }
                    // Counts tables taken from the packaged bundles and either parsed or queued
                    // here.
                    needUpdateNum++;
                }

                // The raw bundle bytes, not the extracted text, are handed to
                // MyTool.CreateModelFile with this folder and the name, so DownLoadXML can later
                // reopen them as an asset bundle from persistentDataPath + "/xml/".
                string path = Application.persistentDataPath + "/" + "xml";
                MyTool.CreateModelFile(path, name, www.bytes, www.bytes.Length);
                // Released only after the name and text have been copied into strings, which stay
                // valid after the bundle is unloaded.
                bundle.Unload(false);
            }
            // Runs on both success and failure, so a caller counting callbacks always advances.
            action();
        }
    }
    /// <summary>
    /// 下载并保存XML
    /// </summary>
    public static IEnumerator DownLoadAndSaveXML(string version, string name, System.Action action)
    {
        // Path type 0 builds a remote URL in the versioned folder, for example "xml12/" + name,
        // under the platform and channel directory.
        using (WWW www = new WWW(XMLManager.GetUrl("xml" + version + "/" + name, 0)))
        {
            yield return www;
            if (www.error != null)
            {
                Debugger.LogError("加载资源异常信息：" + www.error);
            }
            if (www.error == null)
            {
                // Counts successful downloads only; nothing is parsed here, the table is just
                // stored for a later DownLoadXML.
                needUpdateNum++;
                string path = Application.persistentDataPath + "/" + "xml";
                //保存到文件
                MyTool.CreateModelFile(path, name, www.bytes, www.bytes.Length);
                // The bundle is opened only so it can be released; the saved bytes are what
                // matter.
                www.assetBundle.Unload(false);
            }
            // Always called, even when the download failed.
            action();
        }
    }
    /// <summary>
    /// 读取XML
    /// </summary>
    public static IEnumerator DownLoadXML(string name, System.Action action)
    {
        // Requires xmlHolder to be set already. When its content is empty, nothing is requested
        // and action is not called at all.
        if (xmlHolder.content.Count != 0)
        {
            string xmlPath = "xml/";
            using (WWW www = new WWW(XMLManager.GetUrl(xmlPath + name, 2)))
            {
                yield return www;

                // On failure the callback runs and yield break ends the coroutine, so the bundle
                // code below never touches a failed request.
                if (www.error != null)
                {
                    Debugger.LogError("加载资源异常信息：" + www.error);
                    action();
                    yield break;
                }

                AssetBundle bundle = www.assetBundle;
                // Assumes the bundle's main asset is a TextAsset holding the table text.
                string cfgText = (bundle.mainAsset as TextAsset).text;
                // Unloaded after the text is copied out; the string stays valid.
                bundle.Unload(false);

                // Here the key is the name argument, unlike the packet path, which uses the
                // asset's name, so callers must pass the bare table name.
                if (delayLoadCfgStr.Contains(name))
                {
                    cfgNameList.Add(name);
                    cfgTextList.Add(cfgText);
                }
                else
                {
                    // Parsed immediately on the main thread.
                    SaveSingleXML(name, cfgText);
                }
                action();
            }
        }
    }
    /// <summary>
    /// 读取单个XML文件
    /// </summary>
    public static IEnumerator DownLoadSingleXML(string name, XMLReader baseName, System.Action action)
    {
        // The name goes to GetUrl unchanged, so the caller supplies any subfolder; path type 2
        // then adds ".assetbundle" and the persistentDataPath file prefix.
        using (WWW www = new WWW(XMLManager.GetUrl(name, 2)))
        {
            yield return www;
            // An error is only logged; execution continues to the Load below.
            if (www.error != null)
            {
                Debugger.LogError("加载资源异常信息：" + www.error);
            }
            baseName.Load(www.text);
            action();
        }
        // Runs after the using block has disposed the request.
        Debug.Log("xml");
    }
    #endregion

    #region 保存单个XML文件

    /// <summary>
    /// 单个xml存储
    /// </summary>
    public static void SaveSingleXML(string name, string text)
    {
        // Exact, case-sensitive match of the table name to its dataset; a name with no case falls
        // through to default and is ignored without any log.
        switch (name)
        {
            // The first six cases are the deferred tables from delayLoadCfgStr. In this class they
            // are reached only through ThreadLoadXML, so they may run on several worker threads at
            // once, each on its own dataset.
            case "t_base_monster":
                baseMonsterDS.Load(text);
                // Counted after Load returns, so a completed count means that dataset is filled.
                DelaySingleCfgLoadOver();
                Debugger.Log("t_base_monster 解析完成");
                break;
            case "t_base_buff":
                baseBuffDS.Load(text);
                DelaySingleCfgLoadOver();
                Debugger.Log("t_base_buff 解析完成");
                break;
            case "t_base_skilldetailed":
                baseSkilldetailedDS.Load(text);
                DelaySingleCfgLoadOver();
                Debugger.Log("t_base_skilldetailed 解析完成");
                break;
            case "t_base_task":
                baseTaskDs.Load(text);
                DelaySingleCfgLoadOver();
                Debugger.Log("t_base_task 解析完成");
                break;
            case "t_base_instance":
                baseInstanceDS.Load(text);
                DelaySingleCfgLoadOver();
                Debugger.Log("t_base_instance 解析完成");
                break;
            case "t_base_godequip":
                baseGodequip.Load(text);
                DelaySingleCfgLoadOver();
                Debugger.Log("t_base_godequip 解析完成");
                break;
            // From here on the tables are not deferred and do not touch the completion counter.
            case "t_base_army":
                armyDS.Load(text);
                Debugger.Log("t_base_army 解析完成");
                break;
            case "t_base_arena_bet":
                betDS.Load(text);
                Debugger.Log("t_base_bet 解析完成");
                break;
            case "t_base_arena_chat":
                arenaChatDS.Load(text);
                Debugger.Log("t_base_arena_chat 解析完成");
                break;
            case "t_base_hero":
                heroDs.Load(text);
                Debugger.Log("t_base_hero 解析完成");
                break;
            case "t_instance_monster":
                instanceMonsterDS.Load(text);
                Debugger.Log("t_copy_monster 解析完成");
                break;
            case "t_base_upstar":
                baseUpstarDS.Load(text);
                Debugger.Log("t_base_upstar 解析完成");
                break;
            case "t_base_quality":
                baseQualityDS.Load(text);
                Debugger.Log("t_base_quality 解析完成");
                break;
            case "t_base_fatalism":
                baseFatalismDS.Load(text);
                Debugger.Log("t_base_fatalism 解析完成");
                break;
            case "t_base_leaderskill":
                baseLeaderskillDS.Load(text);
                Debugger.Log("t_base_leaderskill 解析完成");
                break;
            case "t_base_chapterinfo":
                baseChapterInfoDS.Load(text);
                Debugger.Log("t_base_chapterinfo 解析完成");
                break;
            case "t_base_armybreak":
                baseArmyBreakDS.Load(text);
                Debugger.Log("t_base_armybreak 解析完成");
                break;
            case "t_base_exp":
                baseHeroexpDS.Load(text);
                Debugger.Log("t_base_exp 解析完成");
                break;
            case "t_base_config":
                baseConfigDS.Load(text);
                Debugger.Log("t_base_config 解析完成");
                break;
            case "t_base_item":
                Debugger.Log("t_base_treasure 解析完成");
                baseItemDS.Load(text);
                break;
            case "t_base_errorcode":
                Debugger.Log("t_base_errorcode 解析完成");
                baseErrorCodeDS.Load(text);
                break;
            case "t_base_energy":
                Debugger.Log("t_base_energy 解析完成");
                baseEnergyDS.Load(text);
                break;
            case "t_base_exchange":
                Debugger.Log("t_base_exchange 解析完成");
                baseExchangeDS.Load(text);
                break;
            case "t_base_equip":
                Debugger.Log("t_base_equip 解析完成");
                baseEquipDS.Load(text);
                break;
            case "t_base_fightattrname":
                Debugger.Log("t_base_fightattrname 解析完成");
                baseFightattrnameDS.Load(text);
                break;
            case "t_base_purchase":
                Debugger.Log("t_base_purchase 解析完成");
                basePurchaseDS.Load(text);
                break;
            case "t_base_strengthen":
                Debugger.Log("t_base_strengthen 解析完成");
                baseStrengthenDS.Load(text);
                break;
            case "t_base_outfit":
                Debugger.Log("t_base_outfit 解析完成");
                baseOutfitDS.Load(text);
                break;
            case "t_base_laddermatch":
                Debugger.Log("t_base_laddermatch 解析完成");
                baseLaddermatchDS.Load(text);
                break;
            case "t_base_rankaward":
                Debugger.Log("t_base_rankaward 解析完成");
                baseRankAwardDS.Load(text);
                break;
            // Only this table is cleared before loading, so a repeated t_content load starts from
            // an empty set.
            case "t_content":
                contentDS.Clear();
                contentDS.Load(text);
                Debugger.Log("t_content 解析完成");
                break;
            case "t_base_vip":
                Debugger.Log("t_base_vip 解析完成");
                baseVipDS.Load(text);
                break;
            case "t_base_sign":
                Debugger.Log("t_base_sign 解析完成");
                baseSignDS.Load(text);
                break;
            case "t_base_skillcommon":
                Debugger.Log("t_base_skillcommon 解析完成");
                baseSkillcommonDS.Load(text);
                break;
            case "t_base_modelshow":
                Debugger.Log("t_base_modelshow 解析完成");
                modelShowInfo.Load(text);
                break;
            case "t_sevice_list":
                Debugger.Log("t_sevice_list 解析完成");
                break;
            case "t_base_ai":
                baseAi.Load(text);
                Debugger.Log("t_base_ai 解析完成");
                break;
            case "t_base_instance_monster":
                Debugger.Log("t_base_instance_monster 解析完成");
                baseInstanceMonster.Load(text);
                break;
            case "t_base_copter_instance":
                Debugger.Log("t_base_copter_instance 解析完成");
                copterInstance.Load(text);
                break;
            case "t_base_copter_award":
                Debugger.Log("t_base_copter_award 解析完成");
                copterAward.Load(text);
                break;
            case "t_base_synthetic_system":
                Debugger.Log("t_base_synthetic_system 解析完成");
                baseSyntheticSystem.Load(text);
                break;
            case "t_base_recruit_award":
                Debugger.Log("t_base_recruit_award 解析完成");
                baseRecruitAward.Load(text);
                break;
            case "t_base_recruit_award_detail":
                Debugger.Log("t_base_recruit_award_detail 解析完成");
                baseRecruitAwardDetail.Load(text);
                break;
            case "t_base_head_img":
                Debugger.Log("t_base_head_img 解析完成");
                baseHeadImg.Load(text);
                break;
            case "t_base_story":
                Debugger.Log("t_base_story 解析完成");
                baseStory.Load(text);
                break;
            case "t_base_error":
                Debugger.Log("t_base_error 解析完成");
                baseError.Load(text);
                break;
            case "t_base_name":
                Debugger.Log("t_base_name 解析完成");
                baseName.Load(text);
                break;
            case "t_base_guide":
                Debugger.Log("t_base_guide 解析完成");
                baseGuide.Load(text);
                break;
            case "t_base_awards":
                Debugger.Log("t_base_awards 解析完成");
                baseAwards.Load(text);
                break;
            case "t_base_world_tree_grow":
                Debugger.Log("t_base_world_tree_grow 解析完成");
                baseWorldTree.Load(text);
                break;
            case "t_base_world_tree_level":
                Debugger.Log("t_base_world_tree_level 解析完成");
                baseWorldTreeLevel.Load(text);
                break;
            case "t_base_army_train":
                Debugger.Log("t_base_army_train 解析完成");
                baseArmyTrain.Load(text);
                break;
            case "t_base_mine_info":
                Debugger.Log("t_base_mine_info 解析完成");
                baseMineInfo.Load(text);
                break;
            case "t_base_mine_output":
                Debugger.Log("t_base_mine_output 解析完成");
                baseMineOutput.Load(text);
                break;
            case "t_base_copter_attr":
                Debugger.Log("t_base_copter_attr 解析完成");
                baseCopterAttr.Load(text);
                break;
            case "t_base_activity_fund":
                Debugger.Log("t_base_activity_fund 解析完成");
                baseActivityFund.Load(text);
                break;
            case "t_base_activity_seven":
                Debugger.Log("t_base_activity_seven 解析完成");
                baseActivitySeven.Load(text);
                break;
            case "t_base_activity_level":
                Debugger.Log("t_base_activity_level 解析完成");
                baseActivityLevel.Load(text);
                break;
            case "t_base_activity_online":
                Debugger.Log("t_base_activity_online 解析完成");
                baseActivityOnline.Load(text);
                break;
            case "t_base_activity_rebate":
                Debugger.Log("t_base_activity_rebate 解析完成");
                baseActivityRebate.Load(text);
                break;
            case "t_base_activity_recharge":
                Debugger.Log("t_base_activity_recharge 解析完成");
                baseActivityRecharge.Load(text);
                break;
            case "t_base_fight_parameter":
                Debugger.Log("t_base_fight_parameter 解析完成");
                baseFightParameter.Load(text);
                break;
            case "t_base_condition_guide":
                baseConditionGuid.Load(text);
                Debugger.Log("t_base_condition_guide 解析完成");
                break;
            case "t_base_stone":
                baseStone.Load(text);
                Debugger.Log("t_base_stone 解析完成");
                break;
            case "t_base_stone_synthesis":
                baseStoneSynthsis.Load(text);
                Debugger.Log("t_base_stone_synthesis 解析完成");
                break;
            case "t_base_halos":
                baseHalos.Load(text);
                Debugger.Log("t_base_halos 解析完成");
                break;
            case "t_base_halos_random":
                baseHalosRandom.Load(text);
                Debugger.Log("t_base_halos_random 解析完成");
                break;
            case "t_base_gang_boss":
                baseGangBoss.Load(text);
                Debugger.Log("t_base_gang_boss 解析完成");
                break;
            case "t_base_gang_boss_level":
                baseGangBossLevel.Load(text);
                Debugger.Log("t_base_gang_boss_level 解析完成");
                break;
            case "t_base_gang_level":
                baseGangLevel.Load(text);
                Debugger.Log("t_base_gang_level 解析完成");
                break;
            case "t_base_gang_bass_instance":
                baseGangBassInstance.Load(text);
                Debugger.Log("t_base_gang_bass_instance 解析完成");
                break;
            case "t_base_gang_shop":
                baseGangShop.Load(text);
                Debugger.Log("t_base_gang_shop 解析完成");
                break;
            case "t_base_activity_challenge":
                baseActiveChallege.Load(text);
                Debugger.Log("t_base_activity_challenge 解析完成");
                break;
            case "t_base_activity_daily_recharge":
                baseDailyRecharge.Load(text);
                Debugger.Log("t_base_activity_daily_recharge 解析完成");
                break;
            case "t_base_activity_challenge_sale":
                baseActiveChallegeSale.Load(text);
                Debugger.Log("t_base_activity_challenge_sale 解析完成");
                break;
            case "t_base_tips":
                baseTips.Load(text);
                Debugger.Log("t_base_tips 解析完成");
                break;
            case "t_base_relicwar":
                baseRelic.Load(text);
                Debugger.Log("t_base_relicwar 解析完成");
                break;
            case "t_base_practice":
                basePractice.Load(text);
                Debugger.Log("t_base_practice 解析完成");
                break;
            case "t_base_practice_level":
                basePracticeLevel.Load(text);
                Debugger.Log("t_base_practice_level 解析完成");
                break;
            case "t_base_hero_collection":
                baseHeroCollection.Load(text);
                Debugger.Log("t_base_hero_collection 解析完成");
                break;
            case "t_base_battlefield_reward":
                baseBattleFieldReward.Load(text);
                Debugger.Log("t_base_battlefield_reward 解析完成");
                break;
            case "t_base_battlefield_store":
                baseBattleFieldStore.Load(text);
                Debugger.Log("t_base_battlefield_store 解析完成");
                break;
            // The bundle must be named t_game_update for baseUpdate to be filled.
            case "t_game_update":
                baseUpdate.Load(text);
                Debugger.Log("t_game_update 解析完成");
                break;
            case "t_base_activity_money_tree":
                baseActivityMoneyTree.Load(text);
                Debugger.Log("t_base_activity_money_tree 解析完成");
                break;
            case "t_base_activity_treasure_house":
                baseActivityTreasureHouse.Load(text);
                Debugger.Log("t_base_activity_treasure_house 解析完成");
                break;
            case "t_base_activity_treasure_house_time":
                baseActivityTreasureHouseTimes.Load(text);
                Debugger.Log("t_base_activity_treasure_house_time 解析完成");
                break;
            case "t_base_explorebox":
                baseExploreBox.Load(text);
                Debugger.Log("t_base_explorebox 解析完成");
                break;
            case "t_base_exploreevent":
                baseExploreEvent.Load(text);
                Debugger.Log("t_base_exploreevent 解析完成");
                break;
            case "t_base_exploreheart":
                baseExploreHeart.Load(text);
                Debugger.Log("t_base_exploreheart 解析完成");
                break;
            case "t_base_exploremap":
                baseExploreMap.Load(text);
                Debugger.Log("t_base_exploremap 解析完成");
                break;
            case "t_base_exploremonster":
                baseExploreMonster.Load(text);
                Debugger.Log("t_base_exploremonster 解析完成");
                break;
            case "t_base_activity_seven_recharge":
                baseActivitySevenRecharge.Load(text);
                Debugger.Log("t_base_activity_seven_recharge 解析完成");
                break;
            // This table name feeds baseActivityDouble, read through GetActivityDouble.
            case "t_base_activity_double":
                baseActivityDouble.Load(text);
                Debugger.Log("t_base_activity_double 解析完成");
                break;
            case "t_base_diamond_add_train":
                baseDiamondAdd.Load(text);
                Debugger.Log("t_base_diamond_add_train 解析完成");
                break;
            case "t_base_soul_exp":
                baseSoulExp.Load(text);
                Debugger.Log("t_base_soul_exp 解析完成");
                break;
            case "t_base_soul_fighttype":
                baseSoulFight.Load(text);
                // Runs right after Load each time this table is parsed, so it works on the freshly
                // loaded rows.
                baseSoulFight.CalculationPropResist();
                Debugger.Log("t_base_soul_fighttype 解析完成");
                break;
            case "t_base_team_map_diff":
                baseTeamBrush.Load(text);
                Debugger.Log("t_base_team_map_diff 解析完成");
                break;
            case "t_base_team_map_type":
                baseTeamInstance.Load(text);
                Debugger.Log("t_base_team_map_type 解析完成");
                break;
            case "t_base_team_monster":
                baseTeamMonster.Load(text);
                Debugger.Log("t_base_team_monster 解析完成");
                break;
            case "t_base_bestrong":
                baseStronger.Load(text);
                Debugger.Log("t_base_bestrong 解析完成");
                break;
            case "t_base_activity_rechargeback":
                baseActivityRechargeback.Load(text);
                Debugger.Log("t_base_activity_rechargeback 解析完成");
                break;
            // Unknown names are ignored, with no log and no counter change.
            default:
                break;
        }
    }

    #endregion

    #region 获得WWW下载的URL地址

    /// <summary>
    /// 获得WWW下载的URL地址
    /// </summary>
    public static string GetUrl(string name, int pathType)
    {
        // Stays empty for any pathType outside 0 to 4, and that empty string is what gets
        // returned.
        string str = string.Empty;
        switch (pathType)
        {
            // Remote bundles. The default folder is the channel's name as string.Format prints it,
            // for example "android/<channel>/<name>.assetbundle" on Android. The checks below then
            // replace the URL for specific channels.
            case 0://http
                if (Application.platform == RuntimePlatform.Android)
                {

                    str = string.Format("http://cdn.gamehost.example/android/{0}/{1}.assetbundle", GameManager.instrance.channelNumber, name);
                    // These are separate ifs rather than else-ifs, so a later match would
                    // overwrite an earlier one; each compares against a different channel, so at
                    // most one applies.
                    if (GameManager.instrance.channelNumber == ChannelType.sy185)
                    {
                        str = string.Format("http://cdn.gamehost.example/android/sy185/{0}.assetbundle", name);
                    }
                    if (GameManager.instrance.channelNumber == ChannelType.damai)
                    {
                        str = string.Format("http://cdn.gamehost.example/android/damai/{0}.assetbundle", name);
                    }
                    if (GameManager.instrance.channelNumber == ChannelType.douyu)
                    {
                        str = string.Format("http://cdn.gamehost.example/android/douyu/{0}.assetbundle", name);
                    }
                    if (GameManager.instrance.channelNumber == ChannelType.sy39)
                    {
                        str = string.Format("http://cdn.gamehost.example/android/sy39/{0}.assetbundle", name);
                    }
                    if (GameManager.instrance.channelNumber == ChannelType.huanwen)
                    {
                        // This channel's bundles come from a different host with an
                        // "update/android/<channel>" layout.
                        str = string.Format("http://update.publisher.example/update/android/huanwen/{0}.assetbundle", name);
                    }
                   
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // Same scheme as Android with an "ios" root; more channels get their own
                    // folder here.
                    str = string.Format("http://cdn.gamehost.example/ios/{0}/{1}.assetbundle", GameManager.instrance.channelNumber, name);
                    if (GameManager.instrance.channelNumber == ChannelType.sy185)
                    {
                        str = string.Format("http://cdn.gamehost.example/ios/sy185/{0}.assetbundle", name);
                    }
                    if (GameManager.instrance.channelNumber == ChannelType.damai)
                    {
                        str = string.Format("http://cdn.gamehost.example/ios/damai/{0}.assetbundle", name);
                    }
                    if (GameManager.instrance.channelNumber == ChannelType.douyu)
                    {
                        str = string.Format("http://cdn.gamehost.example/ios/douyu/{0}.assetbundle", name);
                    }
                    if (GameManager.instrance.channelNumber == ChannelType.sy39)
                    {
                        str = string.Format("http://cdn.gamehost.example/ios/sy39/{0}.assetbundle", name);
                    }

                    if (GameManager.instrance.channelNumber == ChannelType.ios)
                    {
                        str = string.Format("http://cdn.gamehost.example/ios/ios/{0}.assetbundle", name);
                    }
                    if (GameManager.instrance.channelNumber == ChannelType.pyw)
                    {
                        str = string.Format("http://cdn.gamehost.example/ios/pyw/{0}.assetbundle", name);
                    }
                    if (GameManager.instrance.channelNumber == ChannelType.huanwen)
                    {
                        str = string.Format("http://update.publisher.example/update/ios/huanwen/{0}.assetbundle", name);
                    }

                    // Two channels share one folder, so they receive identical bundles.
                    if (GameManager.instrance.channelNumber ==ChannelType.qgame_blry
                        ||GameManager.instrance.channelNumber ==ChannelType.qgame_lmjq)
                    {
                        str = string.Format("http://cdn.gamehost.example/ios/qgame/{0}.assetbundle", name);
                    }
                    
                }
                else
                {
                    // Any platform that is neither Android nor iPhone, such as the Editor or
                    // desktop, uses the shared test folder.
                    str = string.Format("http://cdn.gamehost.example/test/{0}.assetbundle", name);
                }
                break;
            // Packaged assets: the GlobelManager prefix for the platform plus the name and
            // ".assetbundle".
            case 1://assetsbundle
                if (Application.platform == RuntimePlatform.Android)
                {
                    str = GlobelManager.CC_AndroidAssetPath + name + ".assetbundle";
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    str = GlobelManager.CC_IOSAssetPath + name + ".assetbundle";
                }
                else
                {
                    str = GlobelManager.CC_AssetPath + name + ".assetbundle";
                }
                break;
            case 2: //ReadFile
                str += name + ".assetbundle";
                str = Application.persistentDataPath + "/" + str;
                str = "file://" + str;
                break;

            // Same platform split as type 0 but without channel folders, and with the ".asset"
            // extension.
            case 3:
                if (Application.platform == RuntimePlatform.Android)
                {
                    str = "http://assets.mirror.example/yxgl/android/" + name + ".asset";
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    str = "http://assets.mirror.example/yxgl/ios/" + name + ".asset";
                }
                else
                {
                    str = "http://cdn.gamehost.example/test/" + name + ".asset";
                }
                break;
            // Local counterpart of type 3: the GlobelManager prefixes with the ".asset" extension.
            case 4:
                if (Application.platform == RuntimePlatform.Android)
                {
                    str = GlobelManager.CC_AndroidAssetPath + name + ".asset";
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    str = GlobelManager.CC_IOSAssetPath + name + ".asset";
                }
                else
                {
                    str = GlobelManager.CC_AssetPath + name + ".asset";
                }
                break;
        }
        // Every URL built here is logged, including the empty one.
        Debugger.Log(str);
        return str;
    }
    #endregion
    #region 延迟加载配置表
    /// <summary>
    /// 延迟加载配置表
    /// </summary>
    public static void DelayLoadCfg()
    {
        // Count taken once, before any thread starts; one thread is started per queued table.
        int num = cfgNameList.Count;
        for (int i = 0; i < num; i++)
        {
            // Each thread receives its index through Start(i) as a boxed copy, so every thread
            // sees its own value of i.
            System.Threading.Thread loadThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ThreadLoadXML));
            // Background threads do not keep the process alive when the app quits.
            loadThread.IsBackground = true;
            loadThread.Start(i);
        }
    }
    /// <summary>
    /// /启动线程读取单个XML文件
    /// </summary>
    public static void ThreadLoadXML(object obj)
    {
        // Unboxes the index passed to Thread.Start.
        int i = (int)obj;
        // Reads both lists by the shared index. The lists must not be changed while workers run;
        // DelaySingleCfgLoadOver clears them only after all deferred tables are counted.
        XMLManager.SaveSingleXML(cfgNameList[i], cfgTextList[i]);
    }
    /// <summary>
    /// 单个配置表加载完毕
    /// </summary>
    public static void DelaySingleCfgLoadOver()
    {
        // Interlocked keeps increments from concurrent workers from being lost.
        System.Threading.Interlocked.Increment(ref delayLoadCfgOverNum);
        // Whichever thread's increment reaches the target clears the queues. With six deferred
        // tables, the sixth completion makes the counter 6, which equals delayLoadCfgDesignNum, so
        // the texts are released.
        if (IsDelayLoadCfgOver())
        {
            // Clearing frees the held table texts; no worker still needs them, because each has
            // already finished its Load before incrementing.
            cfgNameList.Clear();
            cfgTextList.Clear();
        }
    }
    /// <summary>
    /// 所有配置表加载完毕
    /// </summary>
    public static bool IsDelayLoadCfgOver()
    {
        // Exact equality: this is true only while the counter sits at exactly
        // delayLoadCfgDesignNum.
        return (delayLoadCfgOverNum == delayLoadCfgDesignNum);
    }
    #endregion
}
