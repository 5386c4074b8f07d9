using System.Collections.Generic; 
/// <summary>
/// 公告
/// </summary>
public enum NoticeListState
{
    /// <summary>
    /// This enum has no explicit values, so each member's number is its position, from Active = 0
    /// to Vitality = 11. Inserting or reordering members changes every value after that point.
    /// </summary>
    Active, //活动
    Lottery,//奖券
    Task, //任务
    GetMagicStone,//魔石
    Army, //军团
    Hero, //英雄
    Gem, //武魂
    Mail, //邮件
    Equip, //装备
    Friend, //好友
    Union, //工会
    Vitality  //体力
}

// 公会二级界面
public enum OpenGangSecondUIType
{
    /// <summary>
    /// None is 0, so a default or unset field means no gang sub-screen. The rest count up from 1,
    /// from Shop = 1 to PriviteChatDetail = 9.
    /// </summary>
    None = 0,
    Shop,
    BOSS,
    RedPacket,
    Building,
    Rank,
    GangList,
    GangDonate,
    PriviteChat,
    PriviteChatDetail,
}

// 手机惯性开关结构
public struct PreventItem
{
    /// <summary>
    /// Both fields are strings, so any numeric use of minute has to parse it first.
    /// </summary>
    public string content;
    public string minute;
}

// 资源品质
public enum Quality
{
    /// <summary>
    /// Numbering starts at 1, so default(Quality), which is 0, matches no named quality. Stored
    /// quality numbers map as Green 1, Blue 2, Purple 3, Red 4, Orange 5, and the order must stay
    /// as it is.
    /// </summary>
    Green = 1,
    Blue,
    Purple,
    Red,
    Orange
}

// 跳转界面
public enum SwitchView
{
    /// <summary>
    /// Only None has an explicit value, so the others follow their position, for example RaiseHero
    /// = 1, Shop = 10, hall = 12, Bag = 26 and TeamEndPanel = 29. Add new screens at the end so the
    /// existing numbers keep their meaning.
    /// </summary>
    None = 0,
    RaiseHero,      //拉英雄
    StrengEquip,    //装备
    eembattle,      //布阵
    Back,           //返回上一个界面
    EnterCopter,    //进入副本界面
    EnterSign,      //进入签到界面
    NextCustom,     //下一章
    Ladder,      //进入天梯界面
    ArenaTour,      //进入比武界面
    Shop,           //进入商店
    SkillPanel,      //进入技能界面
    hall,            //进入主城
    RaiseArmy,      //拉 军团
    WorldTreePanel,  //进入世界树界面
    LadderRecord,   //进入擂台战报
    HeroDetail,       //英雄细节
    ArmyDetail,        //军团细节
    MinePanel,         //采矿界面
    RelicWar,          //修罗战场
    AbyssExploration,  //深渊探寻
    NewLadder,         //天梯
    AbyssRaiseHero,    //深渊布阵细节
    AbyssStrengEquip,  //深渊装备细节
    Abysseembattle,    //深渊布阵
    AbyssRaiseArmy,    //深渊军团细节
    Bag,                //背包
    RechargePanel,      //充值界面
    TeamMapPanel,       //组队副本地图界面
    TeamEndPanel,       //组队副本关闭界面
}

//子ui关闭功能
public enum UIFunction
{
    /// <summary>
    /// The explicit values keep each close action tied to the same number even if members are
    /// reordered.
    /// </summary>
    None = 0,           //无
    Back = 1,           //返回
    ChooseHero = 2,     //选择英雄
    ChoosePartner = 3,  //更换助战
    ChooseHeroBag = 4,  //选择英雄背包
}

//英雄模板
public struct T_base_hero_Template
{

    /// <summary>
    /// Per its comment, the id packs camp, job, star and a serial number from 1 to 50 into one
    /// integer.
    /// </summary>
    public int id;                  //编号（阵营+职业+星级+编号1-50）
    public string name;              //名字
    public string head_pic;         //头像
    public string model_pic;        //模型 非美术资源，只是关联游戏客户端资源
    public string desc;             //描述
    public int camp;                //阵营
    /// <summary>
    /// The allowed values are 1 to 5, as listed. A zero means the field was never set.
    /// </summary>
    public int job;                 //英雄职业【1：战士，2：射手，3：牧师，4：贤者，5：术士】
    public int quality;             //英雄自带品质(阶)，同时会影响到技能的学习等级
    public int star;                //英雄初始星级(星)
    public int need_item;           //吸收的时候需要的物品
    /// <summary>
    /// 1 means melee and 2 means ranged, the same coding as attact_type in the army template.
    /// </summary>
    public int attack_type;         //攻击方式【1：近战，2：远程】
    public float attack_time;       //攻击间隔(秒)
    public float attack_dis;        //攻击距离
    public float move_speed;        //移动速度
    public float init_attack;       //初始物攻
    public float init_life;         //初始生命
    public float init_armor;        //初始护甲
    public float attak_grow;        //物攻成长
    public float life_grow;         //生命成长
    public float armor_grow;        //护甲成长

    public List<int> lot;// 籤

    public List<int> skill;//开启技能格子

    public int base_ai; //策划给的AI表格ID
    public List<int>  talent_skills; // 天赋技能集合
    public List<int> skill_book; //获取英雄技能书

    public int hero_halos; //英雄光环

    public int show;  //是否不允许在照片墙显示
    public int base_power;// 基础战力
    public List<int> prop_type_id; //属性类型ID
}

// 英雄收集
public struct T_base_hero_collection_Template
{
    public int id;                      // 编号
    public int before_id;               // 前置编号
    public List<int> after_id;          // 后续编号
    public int need_hero;               // 需要的英雄
    /// <summary>
    /// type and award_value are read side by side: entry i of one goes with entry i of the other.
    /// </summary>
    public List<int> type;              // 奖励类型
    public List<string> award_value;    // 奖励值
    public int need_price;              // 花费
    public int collection_power;        // 收集战力
}

// 光环模板
public struct T_base_halos_Template
{
    public int id;                  // 编号  
    public string halos_name;            // 光环名字
    public string halos_pic;            // 图标
    public int halos_type;              // 【1：物攻，2：生命值，3：护甲】
    public string add_attribute;       //作用属性
    /// <summary>
    /// The unit depends on halos_type. For attack (1) the value is added as is; for life (2) and
    /// armor (3) it is a percentage.
    /// </summary>
    public float add_value;             // 增加值  物攻为值，生命，护甲为百分比
    public float add_growth;            // 增加成长 物攻为值，生命，护甲为百分比
    public int add_power; //增加战力
    public int add_growth_power; //生长战力
}

//随机光环模板
public struct T_base_halos_random_Template
{
    public int id;                  // 编号  
    public int activate_cost;       //激活消耗
    public int replace_cost;        //替换消耗
    public List<int> halos_id;      //光环随机集合
}

//英雄升品
public struct T_base_quality_Template
{
    /// <summary>
    /// This id is the key shared with the hero base quality table, so the two must stay in step.
    /// </summary>
    public int id;                  // 编号 此id与英雄基础品质表里的id对应
    public int get_need_stone;      //获得需要的魔石
    public int up_need_stone;       //升级需要的魔石
    public float ap_attack_per;     //有效属性增加物攻的百分比
    public float ap_life_per;       //有效属性增加生命的百分比
    public float ap_armor_per;      //有效属性增加护甲的百分比
}

//英雄升星
public struct T_base_upstar_Template
{
    public int lv;                  // 等级
    public int need_lv;             // 需要小兵等级
    /// <summary>
    /// need_item and need_num are parallel lists. Entry i of need_num is the count needed of the
    /// item need_item[i], so both lists must have the same length.
    /// </summary>
    public List<int> need_item;      // 需要消耗的道具集合消耗道具id
    public List<int> need_num;          // 需要的道具数量
    public float init_attack_per;       // 增加物攻的百分比
    public float init_life_per;         // 增加生命的百分比
    public float init_armor_per;        // 增加护甲的百分比
    public List<int> need_extra;      // 特殊消耗的道具集合
    public int extra_number;            //特殊消耗的道具数量
}

//buff模板结构   
public struct T_base_buff_Template
{
    public int id; //编号               
    public string release_effect;   //释放特效   
    /// <summary>
    /// 1 is a buff and 2 is a debuff. The flags below use 0 and 1, with meanings as written beside
    /// each one.
    /// </summary>
    public int buff_type;           //buff类型 【1增益 2减益】           
    public int hurt_type;           //伤害的属性类型  【1：攻击，2：物理防御】               
    public float duration;          //持续时间                
    public float interval;          //间隔时间               
    public int overlay_count;       //可叠加次数                
    public int die_disappear;       //死亡是否消失    【0:不消失 1：消失】           
    public int is_dispel;           //是否可以驱散  【0：不可驱散 1:可驱散】  
    /// <summary>
    /// Each inner list is one formula written as strings. It is parsed where the buff is applied.
    /// </summary>
    public List<List<string>>  effect;          //公式                 
    public List<List<string>> special_effect; //特殊效果
    public string model_pic;         // 模型
}
    
//  人物属性结构
public struct T_base_fightattrname_Template
{
    public string type;  //属性类型
    public string desc;  //属性描述
} 

public struct T_content_DataSet_Template
{
    public int id;
    public string Content;
}


// 错误结构表
public struct T_base_error_Template
{
    public int id; // 错误码
    public string word; // 描述
}

// 命运界面右边数据结构保存
public struct T_base_fatalism_Template
{
    public int id;
    public int heroId;
    public string fight_attr;
    public int attr_value;
    public int grow_value;
    public int type;
    public List<int> equip_id;
}

// AI配置
public struct T_base_ai_Template
{
    public int id;                  // 编号
    public float unit_interval;     // 间隔
    public int life_retreat_type;   // 撤退类型
    public int life_retreat_value;  // 撤退血量
    public float radius;            // 半径
    public int warn_value;          // 警戒值
    public int warn_period;         // 警戒周期
    public int retreat_last_time;   // 撤退持续时间
    public int retreat_stop_time;   // 撤退停止时间
}

// 军团聊天
public struct T_base_army_Chat_template
{
    public int type;                // 类型
    public List<string> content;    // 内容
}

/// <summary>
/// Army unit template. Its id uses the same camp, job, star and serial layout as the hero id.
/// </summary>
public struct T_base_army_Template
{
    public int id;                                  //编号（阵营+职业+星级+编号1-50）
    public string name;                              //名字
    public string head_pic;                         //头像资源
    public string model_pic;                        //模型 非美术资源，只是关联游戏客户端资源
    public string desc;                             //描述
    public int camp;                                //阵营
    public int need_item;                           //吸收的时候需要的物品
    public int consume;                             //维护费用
    public int once_num;                            //一次上场人数
    public int attact_type;                         //攻击方式【1：近战，2：远程】
    /// <summary>
    /// Unlike the hero's float attack_time, this is an int, so fractional intervals cannot be
    /// stored here.
    /// </summary>
    public int attack_time;                         //攻击间隔
    public float attack_dis;                        //攻击距离
    public float move_speed;                        //移动速度
    public float init_attack;                       //初始物攻
    public float init_life;                         //初始生命
    public float attak_grow;                        //物攻成长
    public float life_grow;                         //生命成长
    public List<int> skill;                          //所有的技能集合
    public int init_power;                          //默认战力
    public int grow_power;                          //生长战力
    public List<int> prop_type_id;                  //属性ID集合

}

// 军团心得
public struct T_base_army_train_Template
{
    public int id;// 编号
    public string show_model;// 展示光环效果
    public string property_type; //属性类型
    public float grow_value; //加成值
    public int fight_capacity; //默认战力
}

// 军团突破
public struct T_base_armybreak_Template
{
    public int lv;  // 等级
    public int need_player_lv;  // 需要君主等级
    public int need_item_num;   // 需要消耗的道具数量
    public float init_attack_per;  // 初始物攻增加值
    /// <summary>
    /// Per the comments, life and armor are in parts per ten thousand, while the attack field is an
    /// added value. Do not assume all three use the same unit.
    /// </summary>
    public float init_life_per;   //  初始生命增加万分比
    public float init_armor_per;  // 初始护甲增加万分比
}

// 战功押注
public struct T_base_bet_Template
{
    public int id;  // 编号
    public int base_bet_num; // 固定投注
    public int success_money;  // 成功后奖励金币
    /// <summary>
    /// Each inner list is one reward entry of ints.
    /// </summary>
    public List<List<int>> success_item; // 成功后获得的奖励道具
    public int success_equip;    // 成功后获得的奖励装备
}

//战斗必须参数
public struct T_base_fight_parameter_Template
{
    public string name;
    public int value;
}

// 通用配置
public struct T_base_config_Template
{
    public string config_name;              // 配置名
    /// <summary>
    /// A config entry can hold integer values, float values or both. Whichever list the table does
    /// not fill stays null.
    /// </summary>
    public List<int> config_value;          // 整数值
    public List<float> config_float_value;  // 浮点值
}

//擂台模板
public struct T_base_laddermatch_Template
{
    public int id; // 编号
    public int start_level; // 起始层数
    public int end_level;   // 结束层数
    public int score_max;   // 最高积分
    public int succ_reputation_param;   // 胜利功勋计算参数
    public int fail_reputation_param;   // 失败功勋计算参数
}

// 队长技能
public struct T_base_leaderskill_Tempate
{
    /// <summary>
    /// The id joins a hero id with an army id, so one hero can have a different captain skill for
    /// each army.
    /// </summary>
    public int id;                              // 编号(某英雄在某军团的队长技能ID:某英雄ID+军团ID)
    public int base_army_id;                    // 军团ID
    /// <summary>
    /// add_fight_attr, init_attr and cha_add_attr are read together by index, one attribute per
    /// position.
    /// </summary>
    public List<string> add_fight_attr;         // 增加的战斗属性类型
    public List<float> init_attr;               // 队长技能的初始属性值
    public List<float> cha_add_attr;            // 队长技能的特征属性值
}

// 矿的信息
public struct T_base_mine_info_Tempate
{
    public int id;//唯一标示
    public string mine_name; //矿名字
    public List<int> mine_parameter; //参数
    /// <summary>
    /// This ratio is in parts per thousand, so 1000 means the full base output.
    /// </summary>
    public int income_permillage;//产出千分比
    /// <summary>
    /// output_id, output_min and output_max are parallel lists. Output i gives between
    /// output_min[i] and output_max[i] of the item output_id[i].
    /// </summary>
    public List<int> output_id;//产出的id
    public List<int> output_min; //下限
    public List<int> output_max;//上限
}

// 矿的输出
public struct T_base_mine_output_Tempate
{
    public int id;//唯一标示
    public string mine_name; //矿名字
    public int capture_time;//采集时间
    public int output_money;//输出金钱
    public int output_mineral;//输出矿石
    public string mineral_picture;//矿石图片
    public int produce_radices;//产出基数
    public int protect_time; //和平保护时间
    public List<int> monster_list; //怪物列表
}


//组队地图难度结构体
public struct T_base_team_map_diff_Template
{
    public int id;
    public string type; //难度类型
    public List<int> condition; //捡物品的数量 
    public int level; //难度等级
    public int over_time; //时间限制
    public int max_run_num; //行走最大的个数
    /// <summary>
    /// first_monster_num and second_monster_num give the wave sizes for the monster lists that
    /// follow.
    /// </summary>
    public List<int> first_monster_num;
    public List<int> second_monster_num;

    public List<int> first_main_monster; //一般小怪
    public List<int> first_less_monster; //精英小怪

    public List<int> second_main_monster; //第二波小怪
    public List<int> second_less_monster; //第二波小怪

    public int boss_id; //boss 的id

    public List<int> award_soul; //奖励英雄灵魂的数量
    public List<int> award_item; //奖励的装备
    public List<int> award_ratio; //额外奖励的概率
}



//组队地图结构体
public struct T_base_team_map_type_Template
{
    public int id;
    public List<int> cost_item; //消耗道具物品列表
    public int type; //组队地图类型
    public string type_name; //组队地图类型名字
    public int award_item; //奖励装备物品
    public string scene; //关卡场景资源
}

//大地图副本详情模板
public struct T_instacne_monster_Template
{
    public int id;//唯一标示
    public List<int> all_monster;//全部怪物
    /// <summary>
    /// pr_type, pr_param, pr_monster_id and monster_num line up by index: trigger i uses the type,
    /// parameter, monster ids and counts found at position i.
    /// </summary>
    public List<int> pr_type;//触发类型
    public List<int> pr_param;//触发参数
    public List<List<int>> pr_monster_id;//触发怪物id
    public List<List<int>> monster_num;//怪物数量
}

//修罗战场模块
public struct T_base_relicwar_Template
{
    public int id;           // id
    public string name;     // 名字
    public string icon;     // 头像
    public int level;       // 解锁等级
    public string bg;       // 地图背景
    public int monster_id;  // boss id
    /// <summary>
    /// This is the damage needed to take the spot. It is stored as an int, so the value must fit in
    /// an Int32.
    /// </summary>
    public int stand_hurt;  // 占领需要伤害
    public List<List<int>> stand_award;  // 占领后奖励
    public List<List<int>> min_award;    // 小怪奖励
    public string mode_id;  // 人模型ID
    public string mode_size; // 人模型大小
    public int occupy_time;    // 占领周期
    public int protect_time;  // 受保护时间
    public List<List<int>> occupy_award;  // 占领后周期奖励
    public List<List<int>> base_award;   // 基础奖励
}

//排行榜奖励表
public struct T_base_rankaward_Template
{
    /// <summary>
    /// key picks the leaderboard, and start_rank to end_rank gives the band of ranks this reward
    /// row covers.
    /// </summary>
    public int key;  //标识符，客户端表示排行榜类型
    public int id;   //标识符，排名类型，客户端表示玩家类型
    public int type;  //包括玩家类型
    public int start_rank;  //具体排名的起始
    public int end_rank;    //结束排名起始
    public int award_money;  //奖励的游戏币
    public int award_diamond;   //奖励的元宝
    public int add_reputation;   //奖励的功勋
    public List<List<int>> award_item;   //奖励的道具
    public List<List<int>> award_equip;   //奖励的装备
    public List<List<string>> award_attr;  //奖励的属性
    public string desc;   //奖励地板图片
    /// <summary>
    /// 公会，只有排行榜1才用的
    /// </summary>
    public int gang_score;  //可以获得工会积分
}

//装备模板
public struct T_base_equip_Template
{
    public int id;                  //编号
    public string name;              //名字
    public int type;                //装备类型，r[1:武器，2:铠甲，3:衣服，4:头盔]
    /// <summary>
    /// attr_name, attr_base_value and attr_strengthen_grow pair up by index. The values are strings
    /// and must be parsed before use.
    /// </summary>
    public List<string> attr_name;   //基础属性名字，可组队
    public List<string> attr_base_value;  //基础属性值，可组队
    public List<string> attr_strengthen_grow;  //强化成长属性集合
    public int quality;             //品质
    public string pic;              //资源
    public List<string> desc;        //属性描述
    public List<string> drop_tip;    //掉落地点
    public int sale_price;           //出售价格，出售的时候显示，出售获得货币字段
    public int sale_stone;           //出售获得强化石字段
    public int ap_attr;             //有效属性，决定战斗力
    public int outfit;              // 套装id
    public int material_id;         //吸收所需要的材料物品id
    public string godequip_model;    //神装模型
    public List<List<string>> stage_attribute;  //阶段属性
    public List<int> synthetic_id; //装备合成表的Id集合
    /// <summary>
    /// 1 hides the equipment and 0 shows it.
    /// </summary>
    public int shield; //是否屏蔽 1 屏蔽 0 不屏蔽
    public int recycle_ticket;  //回收券
}

//装备强化
public struct T_base_strengthen_Template
{
    /// <summary>
    /// lv also acts as the row id, so strengthen levels must be unique.
    /// </summary>
    public int lv;                  //等级 id必须是lv的关系
    public int need_stone;           //获得需要的强化石
    public int sale_stone;           //降级产出强化石
}

//装备套装模板
public struct T_base_outfit_Template
{

    public int id;                  //编号
    public List<string> need_base_equips;  //需要的基础装备id
    public List<string> need_count;  //需求条件个数
    public List<string> outfit_attr_name; //属性名字
    /// <summary>
    /// Values of 1 or more are equipment attribute values, while fractional values such as 0.1 are
    /// ratios of base attributes.
    /// </summary>
    public List<string> outfit_attr_value;  // 属性数值 1为装备属性值 0.1为基础属性值
    public List<int> attr_power;         //属性战力
    public List<string> outfit_des;   // 属性描述
    public string outfit_name;       //套装名字
}
public struct T_base_name_Template
{
    public int id;
    public List<string> desc;
}

//神装星级转换表
public struct T_base_godequip_Template
{
    public int equip_id; // 装备id
    public int equip_star; // 星级
    public int equip_stage;// 规定装备长什么样子
    public int equip_type; //装备类型
    /// <summary>
    /// next_id links each star or stage step to the following entry, which makes a chain for
    /// upgrading.
    /// </summary>
    public int next_id; // 下一个id
    public int equip_power; // 装备战力值
    public List<string> equip_attribute; // 装备属性枚举
    public List<int> equip_value; // 值
    public int promote_haloslv; // 提升光环等级
    public int resolve_cream; // 分解神装精华
    public int resolve_exp; //  升品经验
    public int up_star_exp;  // 升星经验
    public int up_need_stage; // 升品需要的阶段
    public int limit_lv; //升星需要的等级限制
}

//装备石合成信息表
public struct T_base_synthetic_systemo_Template
{
    public int id; //目标Id
    public int type; //分类
    public int target_id; //目标石头id
    /// <summary>
    /// Each inner list describes one required stone entry.
    /// </summary>
    public List<List<int>> need_material; //需要石头的数量
}

// 合成石头消耗
public struct T_base_stone_synthesis_Template
{
    public int level;               //id
    public int num; //需求个数
    public int cost; //消耗
    public int swapStoneCost; //差价价格
}

// 装备石头模板
public struct T_base_stone_Template
{
    public int id;                          //编号
    public int level;                       //等级
    public int type;                        //属性类型
    public string attributename;             //属性名
    public int attributevalue;              //属性值
    public int nextId;                      //下一个ID
    public int add_power;                   //战力增加值
}

//副本副本模板
public struct T_base_instance_Template
{
    public int id;//唯一标示
    public string name;//副本名字
    public string desc;//副本描述
    public int deduct_py;//扣除体力
    public int level; //解锁等级
    public int times; // 挑战次数
    public int player_exp; // 主角经验
    public int hero_exp;  //上阵英雄经验
    public int add_money; // 金币奖励
    public List<int> monster_pic;//怪物图片
    public List<int> item_pic;//道具图片
    public List<string> map_resource;//地图资源
    public List<int> instance_monster_id;//关卡怪物集合
    public List<int> award_id; //奖励id列表

    public List<int> next_id;//下一个关卡id

    public List<int> chapter;//章

    public string display_model;   //显示资源
    public List<int> story_dialogue;    //剧情对话
    public List<List<int>> clearance_star; //通关评星条件
    public string place_picture;  //展示图片
    /// <summary>
    /// This is the starting scale set by hand and must not be changed at runtime.
    /// </summary>
    public float scale_model;       //最初自己设定的scale 数值保持不变
    public float rotation_model;
    public int map_type;            // 地图类型
    public List<int> equip_pic;  //装备图片

}
//章模板
public struct T_base_chapterinfo_Template
{
    public int id;
    public string name;
    public List<string> resource;
    public List<int> instance_id;
    public List<int> award_bag_icon;
    public List<int> award_bag;
}

//开服活动模板
public struct T_base_activity_level_Template
{
    public int id;  //开服活动id
    public int start_level;   //起始等级
    public int end_level;    //结束等级
    public int diamond_reward;   //钻石奖励
    public int money_reward;   //铜币奖励
}

// 摇钱树活动
public struct T_base_activity_money_tree_Template
{
    public int id;                      // 编号
    public string name;                 // 名字
    public int investment;              // 投入
    public List<List<int>> reward;      // 奖励
    public int return_time;             // 返还时间
}

// 在线奖励
public struct T_base_activity_online_Template
{
    public int id;                          // 编号
    public int times;                       // 时间
    public List<int> award_currency;        // 货币奖励
    public List<List<int>> award_item;      // 道具奖励
    public List<List<int>> award_equip;     // 装备奖励
}

//日常充值奖励模板
public struct T_base_activity_daily_recharge_Template
{
    public int id;    //日常充值的id
    public int award_diamond;    //钻石
    public int award_money;    //铜币
    public List<List<int>> award_item;  //道具id，数量
    public List<List<int>> award_equip;  //装备id，品质
}

//返利活动模板
public struct T_base_activity_rebate_Template
{
    public int id;
    public int put_in;
    public int min_reward;     //下限
    public int max_reward;   //上限
    public int type;	
}

// 招募奖励
public struct T_base_recruit_award_Template
{
    public int id;  // 编号
    public List<List<int>> requirement; // 达到条件类型
    public List<int> award; // 奖励
}

// 招募奖励详情
public struct T_base_recruit_award_detail_Template
{
    public int id;  // 编号
    public int award_money; // 游戏币奖励
    public int award_diamond;   // 元宝奖励
    public List<List<int>> award_item;  // 道具奖励
    public List<List<int>> award_equip; // 装备奖励
}

//头像模板
public struct T_base_head_img_Template
{
    public int id;  //头像id
    public string pic;   //头像图片资源
    /// <summary>
    /// -1 means the head image is never unlocked by VIP. A value of 0 or more is the VIP level that
    /// unlocks it.
    /// </summary>
    public int vip;   //vip解锁 -1 不解锁 0以上解锁
}

//物品模板
public struct T_base_item_Template
{
    public int id;                          // 编号
    public string pic_id;                   // 图标
    public string name;                     // 名字
    public int max_num;                     // 最大数量
    public int page_type;                   // 分页类型
    public int quality;                     // 品质
    public int use_fun;                     // 使用功能
    public int use_type;                    // 使用类型
    public int need_lv;                     // 需要等级
    public int price;                       // 价格
    public List<int> gang_shop_price;       // 公会商店价格
    public List<string> drop_tip;           // 掉落地点
    public int effect_num;                  // 效果数值
    public string description;              // 描述
    public int recycle_ticket;              // 回收券
}

//国王之证模板
public struct T_base_diamond_add_train_Template
{
    public int id;
    public string name;
    public float diamond;
}


//BOSS模板
public struct T_base_monster_Template
{
    /// <summary>
    /// The id packs type, kind and a serial number from 1 to 100.
    /// </summary>
    public int id;           //编号（类型+种类+编号1-100）
    public string name;      // 怪物名称
    public string head_pic;   // 怪物头像
    public string model_pic;   //模型
    public List<string> bossmodel_pic;  //BOSS类型集合
    public float init_life;    // 初始生命值
    public float init_armor;   // 初始物防
    public float Init_attack;  // 初始物攻
    public int monster_lv;// 敌人等级
    public int monster_type;// 敌人类型
    public int attack_type;// 攻击类型
    public float base_move_speed;// 移动速度
    public float base_attack_time;// 基础攻击间隔
    public float base_attack_dis;// 攻击范围
    public float hit;// 命中
    public float append_restore;// 附加生命恢复
    public float append_arp;// 破甲
    public float append_dodge;// 闪避
    public float append_critical;// 暴击
    public float append_parry;// 格挡
    public float append_critical_hurt;// 暴击伤害
    public float append_tenacity ;// 韧性
    public float append_resist_control;// 免控能力
    public List<int> skill;// 技能
    public int ai; //策划给的AI
    public int script_ai;  // 脚本ID


}

// 我要变强入口列表
public struct T_base_bestrong_Template
{
    public int id; // 传送入口索引编号
    public int type; // 类型 按固定进行分类
    public string title; // 文本
    public string icon; // 图标
    public string content; // 描述

    public int needLv;  // 需要的英雄等级
    /// <summary>
    /// click_path is followed only when this is 1. When it is 0 the entry does not switch screens.
    /// </summary>
    public int change_type;  // 需要进行跳转 0 无跳转 1 跳转
    public string click_path;   // 跳转界面类型
}

//剧情对话模板
public struct T_base_story_Template
{
    public int id;  //剧情对话id
    public List<string> face; //对话表情
    public List<string> talk;   //对话文本
    public List<string> name;   //对话角色名
}

//挑战任务模板
public struct T_base_activity_challenge_Template
{
    public int id;  //主活动的id
    public int day_type;    //比如开服活动
    public int before_task;  //前置的任务
    public int after_task;   //后置的任务
    public string name;   //标题
    public string pic;   //主图标
    public string content;   //内容
    public List<int> demand;  //需求列表
    public int change_type;   //第几个界面 对应的 索引值
    public int diamond_reward;    //钻石奖励
    public int money_reward;  //游戏铜钱奖励
    public List<List<int>> item_reward;  //道具奖励
    public List<List<int>> equip_reward;  //装备奖励
}

//挑战活动模板
public struct T_base_activity_challenge_sale_Template
{
    public int id;  //活动id
    public int challenge_id;  //挑战id
    public string content;   //内容
    public List<List<int>> commodity ;  //商品
    public int original_price;   //原价
    public int present_price;   //现价
}

// 任务模板
public struct T_base_task_Template
{
    public int task_id;                             // 任务id
    public int need_level;                          // 需要等级
    public int before_task;                         // 前置任务
    public int after_task;                          // 后置任务
    public int task_type;                           // 任务类型
    public int type;                                // 类型
    public int repeat_times;                        // 重复次数
    public string task_name;                        // 任务名字
    public string task_content;                     // 任务内容
    public List<List<int>> demand_list;             // 需求列表
    public List<List<int>> daily_demand;            // 每日需求
    public List<int> remove_resource;               // 扣除资源
    public List<List<int>> remove_item_list;        // 扣除道具
    public List<int> award_resource_list;           // 奖励资源
    public List<List<int>> award_item_list;         // 奖励道具
    public List<List<int>> award_equip_list;        // 奖励装备
    public int award_exp;                           // 奖励经验
    public int change_type;                         // 跳转界面
    public string pic;                              // 图标
    public int award_active;                        // 奖励活跃度
}

//巡航模板
public struct T_base_copter_attr_Template
{
    public string name;  //属性名字
    public int value;   //属性值
}
//巡航(建造)奖励
public struct T_base_copter_award_Template
{
    public int id;   //编号唯一
    public List<List<int>> award_item;   //道具奖励
    public List<List<int>> award_equip;   //装备奖励
    public int award_reputation;   //功勋奖励
    public int award_diamond;   //元宝的奖励
}
//巡航(建造)实例
public struct T_base_copter_instance_Template
{
    public int id;   //唯一id
    public List<string> monster;   //验收怪物列表
    public int award_money;  //需要奖励的游戏币
    public int reset_cost;  //刷新消耗
    public int award_id;   //奖励物品id
    public int level;  //当前等级
}

// 新手引导表
public struct T_base_guide_Template
{
    public int id;
    public int part; // 主类型
    public int step; // 小类型
    public int key_step; // 编号
    public string head; // 头标题
    public string content; // 描述
    public List<string> click_path;
    public int tip_type; // 提示类型
    public int level; //需要的等级
    public int sendflag; //服务器进度
    public ClickType clickType;
}

// 条件新手引导表
public struct T_base_condition_guide_Template
{
    public int id;
    public int part; // 主类型
    public int step; // 小类型
    public int key_step; // 编号
    public string head; // 头标题
    public string content; // 描述
    public List<string> click_path;
    public int tip_type; // 提示类型
    public int level;  //条件完成数值
}

//技能表格
public struct T_base_skillcommon_Template
{
    public int id; // 技能编号
    public string name; // 技能名字
    public string pic; // 技能图标
    public string desc; // 描述
    public string release_effect; // 施法特效
    public string hurt_effect; // 技能伤害特效
    public int hurt_type; // 伤害类型【1：普通，2：治疗】
    public int skill_type; // 技能类型【1：普通攻击，2：技能释放】
    public int is_initiatived; // 是否主动【0：主动攻击，1：被动攻击】
    public int find_type; // 寻敌类型
    public float find_R;  // 选择位置的半径
    public int max_num; // 最大作用数量
    public int immune_control; // 免疫控制效果
    public float release_dis; // 释放距离
    public int cd; // CD;
    public float skill_param; //技能参数(系数 位置)
    public int release_action; // 释放动作
    public int find_mode; //查找方式【1：最近，2：最远，3：血量最低，4：血量百分比最低，5：血量最高，6：血量百分比最高】
    public int use_action;
    public int setting_time;   //技能释放后，技能资源出现的时间
    public int call_type; //召唤类型
    public List<int> skill_ai; // 技能AI
    public List<string> exhibition_effect; //展示效果
    public List<int> skills_mark; // 技能书id
    public int item_id; // 技能物品,购买时使用
}

//技能等级表格  这是技能伤害公式的地方
public struct T_base_skilldetailed_Template
{
    public int id;  // 编号
    public List<string> value_desc; // 效果描述
    public int use_life;    // 消耗生命
    public int lv; // 等级
    public int need_money; // 需要金币
    public int need_skill_point;// 需要技能点
    public int next_id; // 下一等级
    public List<List<string>>  effect;  //公式
    public List<int> mybuff;  //自身buff集合
    public List<int> goal_buff;   //目标buff集合
    public int add_hatred; //普通技能增加的仇恨值
    public int add_power;   // 战力
}


//世界树界面的表格
public struct T_base_world_tree_Template
{
    public int id;  // 编号
    /// <summary>
    /// This time is in minutes, while army_need_time in the exp table is in seconds, so convert
    /// before comparing the two.
    /// </summary>
    public int grow_time;  // 世界树每增长一次历时多长时间（单位分钟）
    public int gain_magic_stone;  // 每次增长后，获得的魔石数
    public int gain_diamond;  // 每次增长后，获得的元宝数
    public int gain_essence; //每次增长后获得王者之证
}

// 世界树等级
public struct T_world_tree_level_Template
{
    public int id;                      // 编号
    public int up_need_level;           // 升级需要的等级
    public int up_need_money;           // 升级需要的金钱
    public int output_promote_scale;    // 产出提升比例
    public List<int> open_otc_skills;   // 开启技能
}

//升级经验
public struct T_base_exp_Template
{
    public int lv;      //id
    public int hero_need_exp;   //英雄升级需要的经验
    public int player_need_exp; //玩家升级需要的经验
    public int player_max_energy; //最大体力
    public int up_get_energy;     //升级获得体力
    public List<string> open_otc_skills;   //开启技能
    /// <summary>
    /// Time in seconds.
    /// </summary>
    public int army_need_time;   //等级所需时间 时间转秒数
    public int army_train_need_money; //突破花费
    public int army_train_success_rate; // 突破成功率
    public List<int> open_army_train_skill; // 开启军团突破技能列表

    public int otc_skill_magic_stone;  // 技能升级需要的魔石
    public int heart_need_vlaue; // 通灵心得心意值
    public int otc_skill_book; // 技能书升级需要的数量。
}


//挑战中心 7日活动表
public struct T_base_activity_seven_Template
{
    public int id;
    public int days; // 第几天
    public int diamond_reward; //元宝
    public int money_reward; // 钱
    public List<List<int>> item_reward; //道具
    public List<List<int>> equip_reward; // 神装
    public int vip_reward; // VIP
}


//挑战中心 疯狂7日充值 活动表
public struct T_base_activity_seven_recharge_Template
{
    public int id;
    public int diamond; // 元宝
    public int gold; // 钱
    public List<List<string>> award; // 物品
}

//充值返利
public struct T_base_activity_rechargeback_Template
{
    public int id;
    public int need_diamond; // 总充值金额
    /// <summary>
    /// Each inner list is laid out as [item id, count, stage, times it can be won]. The code
    /// reading it relies on that index order.
    /// </summary>
    public List<List<int>> awards; // 0.物品id １.物品数量 2.参与阶段 3可中次数
    /// <summary>
    /// lottery_stage, stageneed_min and stageneed_max line up by index, one range per stage.
    /// </summary>
    public List<int> lottery_stage; // 派送阶段
    public List<int> stageneed_min; // 最小派送额
    public List<int> stageneed_max; // 最大派送额 
}

//龙之试炼表
public struct T_base_battlefield_reward_Template
{
    public int id;
    public int reward_type;
    public int numerical; // 最小战力(如果是玩家类型)
    public List<int> currency_reward; // 游戏货币 元宝 声望
    public List<List<int>> item_reward; // 道具
    public List<List<string>> award_des;  //描述
}

//龙之试炼兑换物品
public struct T_base_battlefield_store_Template
{
    public int id;// 编号
    public int itemId; // 物品id
    public int price;  // 价格
}

public struct T_game_update_Template
{
    public string channel_id;// 渠道id
    public string url; // 链接

}

//签到
public struct T_base_sign_Template
{
    public int id;
    public int item_id;
    public int item_type;
    public int item_quality;
    public int need_vip;
    public int item_num;
    public int type;
    
}


// type 类型对应  1：英雄包；2：装备包；3：军团包；4：游戏币包；5：元宝包；6：物品包
//开启宝箱
public struct T_base_awards_Template
{
    public int id;
    /// <summary>
    /// type, item_id, pro and num are parallel lists. Drop i gives num[i] of item_id[i], of kind
    /// type[i], with weight pro[i].
    /// </summary>
    public List<int> type; // 类别
    public List<int> item_id; // 掉落包物品
    public List<int> pro;// 掉落包概率
    public List<int> num;// 掉落包数量 

}

//字库表
public struct T_base_tipse_Template
{
    public int id;
    public string tips;
}



//模型表格数据
public struct T_base_modelshow_Template
{
    public string  model_name;
    public float yposition;
    public float scale;

    public float battleScale;

    public float yHallPosition;
}

//充值中心
public struct T_base_purchase_Template
{
    public int id; //充值编号
    public int channel_id;  //充值的渠道id
    public string channel_name;  //充值的名字
    public int number_of_diamond;//数量元宝
    public int need_RMB; //需要的钱
    /// <summary>
    /// rate and extra_diamond are only for display and do not change the amount granted.
    /// </summary>
    public int rate; // 倍率显示
    public string extra_diamond; // 额外的元宝显示
}

// VIP表
public struct T_base_vip_Template
{
    public int lv; //VIP等级
    public int need_diamond; //需要花费
    public List<List<string>> vip_gift; // VIP礼包
    public string vip_gift_pic; // 图片资源

    public int vip_gift_initialprice;
    public int vip_gift_price;
    public List<string> desc; // 描述
    public List<int> vip_right_type; //特权类型
    public List<string> vip_right_value; //特权数值
    public List<string> vip_pic; //特权图片
    public int chaos_num;
    public int  essence_num;
    public int relicwar_add_time; // 额外购买的时间
    public int relicwar_num; // 可以购买的次数
    public int mop_cap; // 扫荡上限
    public List<string> vipShop; //vip解锁物品

    public int action;  // 是否播放
    public List<List<int>> daily_award; // 每日奖励

    public int daily_award_worth;
    public int daily_award_double_need;
    public int get_multiple;

    public int culture_times;
}

// 活动充值
public struct T_base_activity_recharge_Template
{
    public int id;//模板编号
    public int repeat_rewards; //是否可以重复领取
    public int demand_amount;//需求数量
    public int type;//类型
    public List<List<int>>  award_item; //奖励道具
    public List<List<int>>  award_equip;//奖励装备
}



// 错误码表格
public struct T_base_errorcode_Template
{
    public int id;
    public string desc;
}


//精英副本物品管理表
public struct T_base_explorebox_Template
{
    public int id;//编号
    public string name;//名字
    public string icon;//图标
    public string desc;//介绍
    public int natural_time;//自然开启时间
    public int open_cost;//花费多少钱进行打开
    public int lottery;//奖励内容
}

//精英副本事件模板
public struct T_base_exploreevent_Template
{
    public int id;//编号
    public string name;//名字
    public List<int> award;//奖励
    public List<int> back_award;
    public string desc;//介绍
    public string back_desc;
}

//精英副本地图模板
public struct T_base_exploremap_Template
{
    public int id;//编号
    public int level;//解锁等级
    public int row;
    public int cost;//行走消耗体力
    public List<string> boss; //boss 怪物
    public List<string> moster; //普通怪物
    public List<string> box; //盒子
    public int heart_level; //通灵心得解锁参数
}

//精英副本斩魔表
public struct T_base_exploremonster_Template
{
    public int id;   //id
    public int level; //等级
    public string icon;   //图标
    public int monster;   //怪物的id
    public int heart_value;  //心意值
    public int attack_cost; //攻击消耗
}

//精英副本通灵心得
public struct T_base_exploreheart_Template
{
    public int id;   //编号
    public int type;  //类型
    public string attr;  //属性
    public int attr_value;  //属性值
    public int grow_value;  //属性参数
    public int init_power;   //默认战力
    public int grow_power;  //生长战力
}

//研究院体力兑换
public struct T_base_energy_Template
{
    public int buy_times;  // 购买次数 
    public int need_diamond;  // 需要元宝
    public int need_vip; //需要vip等级 
}

//研究院金币兑换
public struct T_base_exchange_Template
{
    public int exchange_times;  //兑换次数
    public int need_diamond;  //花费元宝数量
    public int get_gold; //获得的金币

}

//功法升级配置表
public struct T_base_practice_Template
{
    public int id;   //武功唯一id
    public List<int> cost;   //升级的消耗
    public int costTime;  //升级需要的时间
    public int exp;   //升级后获得的经验
    public int awardsId;
    public List<int> soulWeight;  //奖励加成书的权重
    public List<int> skillWeight;  //技能加成的权重
}

//功法表
public struct T_base_practice_level_Template
{
    public int level;   //功法等级
    public int cost;   //升级消耗
    public List<int> opFunction;  //功能解锁
}


//副本怪物生成模板
public struct T_base_instance_monster_Template
{
    public int id; // 副本对应的monster
    public List<List<int>> monster_info;   //怪物拥有的描述
    public int interval;   //每批怪物间隔
    public List<List<int>> loop_monster_id;   //循环怪物编号
    public List<List<int>> loop_monster_num;   //循环怪物数量
    public List<List<int>> monster_num;   //怪物数量
    public int challenges_num;//挑战次数
}

//精彩活动表
public struct T_base_activity_treasure_house_time_Template
{
    public int id;  //活动编号
    public int count;    //完成次数
    public List<List<int>> reward;  //对应的奖励
}
//精彩活动表-宝物小屋奖励表
public struct T_base_activity_treasure_house_Template
{
    public int id;    //编号
    public List<int> reward;    //物品
}


public struct T_sevice_list_Template
{
    public int id; //编号
    public int site_id;   //站点的编号
    public string site_name; //服务器站点名字
    public string site_ip;  // 服务器站点 ip
    public int site_port; //网关端口
    public int type;     //渠道号类型
}

// 英魂表
public struct T_base_soul_exp_Template
{
    public int lv; // id
    public int need_lv; // 消耗卡牌需要的等级
    public List<int> culture_times_range;
    public List<string> rate_range_cap;  //三个值
    public int max_culture_times;
    public int culture_cost;
    public int culture_multiple;
    public int diamond_culture_cost;
    public int prop_param;
    public int prop_hero_power;
    public int prop_army_power;
}

public struct T_base_team_monster_Template
{
    public int id;
    public int run_time;//左移的时间
    public int monster_id;//怪的id
    public string pic;//头像
}

//每日活动表
public struct T_base_activity_daily_double
{
    public int id; // 编号
    public List<List<int>>  open_parameter; // 开启参数
    public List<int> doubleValue;
}

//基金
public struct T_base_activity_fund_Template
{
    public int id;  // 编号
    public int lv;   // 等级
    public int award_diamond; // 奖励

}

// 公会模块
// 公会等级表
public struct T_base_gang_level_Template
{
    public int level;  // 等级
    public int menberNum; // 可容纳人数
    public int upCost; // 升级经验
    /// <summary>
    /// signAward and menberStruct are lists whose layout is defined by the server data.
    /// </summary>
    public List<int> signAward; // 创建奖励
    public List<int> menberStruct; // 可容纳人的数量
    public int signCash; // 创建花费
}

// 公会商店
public struct T_base_gang_shop_Template
{
    public int level; // 等级
    public int upCost; // 升级需要经验
    /// <summary>
    /// goods and goodnum are parallel lists: goodnum[i] is the stock of goods[i].
    /// </summary>
    public List<int> goods; // 物品
    public List<int> goodnum; // 物品数量
    public int num; // 数量

}

// 公会副本
public struct T_base_gang_bass_instance_Template
{
    public int level;       // 等级
    public int instanceId;  // 副本id
}

// 公会boss
public struct T_base_gang_boss_Template
{
    public int id;                          // 编号
    public List<int> otcSkill;              // 技能
    public int bossAward;                   // boss奖励
    public List<int> bossMenberAward;       // 成员奖励
    public string bg;                       // 背景
    public string name;                     // 名字
    public string awardDesc;                // 奖励描述
    public string dropIcon;                 // 掉落图标
    public int cash;                        // 花费
}

// 公会boss等级
public struct T_base_gang_boss_level_Template
{
    public int level;           // 等级
    public int upCost;          // 升级消耗
    /// <summary>
    /// boss and weight are parallel lists. weight[i] is the chance weight of boss[i], so both lists
    /// must have the same length.
    /// </summary>
    public List<int> boss;      // boss集合
    public List<int> weight;    // 权重
}

// 请求信息类型
public enum ReqFriendInfoType
{
    Hall,
    EnterFriend
}

// 好友请求数据请求类型
public enum Squad
{
    UpdateCaptain
}

// 动作状态
public enum RState
{
    /// <summary>
    /// The order is positional, from idle = 0 through none = 6 to idle1 = 7. idle1 comes after
    /// none, so add new states at the end to keep the stored numbers valid.
    /// </summary>
    idle,
    run,
    attack1,
    attack2,
    attack3,
    death,
    none,
    idle1,
    attack4,
    skill1
}

public enum RandomSkill
{
    NullAdd,
    AddFriend
}

public enum RectDirection
{
    Forward,
    Center
}

// 释放目标选择
public enum ReleaseType
{
    /// <summary>
    /// None = 0 means no rule for choosing the target. The others count up from LowLife = 1 to
    /// CloseFirst = 7.
    /// </summary>
    None = 0,
    LowLife,
    HighLife,
    FastDistance,
    NearDistance,
    HeroFirst,
    FarFirst,
    CloseFirst
}

// 奖励类型
public enum RewardType
{
    /// <summary>
    /// Values follow position: Item 1, Equip 2, Gold 4, Diamond 5, Vip 16, Energy 17. Table fields
    /// that store reward kinds as ints rely on this order, so add new kinds only at the end.
    /// </summary>
    None = 0,
    Item,
    Equip,
    Honor,
    Gold,
    Diamond,
    MagicStone,
    Exp,
    Power,
    Attribute,
    Outboard,
    Score,
    Automatic,
    Essence,
    Vitality,
    SoulMark,
    Vip,
    Energy
}

// 商店列表
public enum ShopList
{
    /// <summary>
    /// None = 0 means no shop. Reordering the members would change which shop each stored number
    /// opens.
    /// </summary>
    None = 0,
    ShopView,
    ShopLottery,
    ShopUnion,
    ShopRuin,
    ShopDiamond,
    ShopReputation,
    ShopCamp,
    shopBenefit
}

public enum SquadSkillType
{
    HeroOne,
    HeroTwo,
    HeroThree,
    Hero
}

// 布阵状态
public enum SquadState
{
    Normal,
    RelicAttack,
    RelicDefence,
    ArenaDefence,
    LadderDefence,
    AbyssExplore,
    Embattle,
    QianDiao
}

public enum SquadTag
{
    Hero,
    Army,
    OtcSkill,
    Equip
}

// 变强类型
public enum StrongerType
{
    /// <summary>
    /// Starts at 1, so 0 is not a valid type.
    /// </summary>
    Hero = 1,
    Army,
    Equip,
    Play,
    All = 0
}

// 同步类型
public enum SyncType
{
    Sync_Move,
    Sync_Attack
}

public enum TaskShowType
{
    DayTask,
    OtherTask,
    Daily = 3
}

// 任务跳转类型
public enum TaskType
{
    /// <summary>
    /// The numbers follow position, from InstanceUI = 1 to DeepHeart = 31. The change_type ints in
    /// the task tables point to these, so never insert members in the middle.
    /// </summary>
    None = 0,
    InstanceUI,
    GoldUI,
    DiamondUI,
    AwardUI,
    EquipUI,
    HeroUI,
    PVPUI,
    ActiveUI,
    PacketUI,
    LadderUI,
    ChuangUI,
    FirendUI,
    ArmyUI,
    ChangeGold,
    OtcSkillUI,
    WorldTree,
    MineUI,
    EliterUI,
    RelicUI,
    AbyssExploration,
    GemHangup,
    ShopRuin,
    Recharge,
    HalfPrice,
    TeamInstance,
    MoShouBattle,
    Union,
    HeroAchievement,
    SoulMuse,
    ArmyTrain,
    DeepHeart,
    RepeatTask = 2,
    dayActive = 3,
    dayTask = 3
}

// 培养属性
internal enum TrainAttribute
{
    /// <summary>
    /// The explicit values 1 to 6 keep each attribute code fixed whatever the member order. There
    /// is no member for 0.
    /// </summary>
    Life = 1, // 生命值
    Attack = 2, // 物理攻击力
    Defense = 3, // 物理防御力
    Parry = 4, //格挡
    Crit = 5,//暴击
    Dodge = 6,//闪避
}

// 音效
public struct T_audio_Template
{
    public int id; // 编号
    public string audio_name; // 音效名字
}
