using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 攻击目标定位
/// </summary>
public class AttackTarget:MonoBehaviour
{
    /// <summary>
    /// 获取目标对象
    /// </summary>
    public GameObject mTarget { set; get; }

    /// <summary>
    /// 攻击方式
    /// </summary>
    public AttackStyle mAttackSytle;

    /// <summary>
    /// 自身特效
    /// </summary>
    public GameObject self { set; get; }

    /// <summary>
    /// 修改攻击击中时间
    /// </summary>
    public float buffTime;

    /// <summary>
    /// 时间轴上的触发时间
    /// </summary>
    public float syncLeftTime;

    /// <summary>
    /// 缓冲技能叠加层
    /// </summary>
    public int buffOverLay;

    /// <summary>
    /// 保存其他信息
    /// </summary>
    private SaveAnimationInfo mSaveInfo;
    /// <summary>
    /// 技能触发时间的信息
    /// </summary>
    public List<float> triggerTime;

    /// <summary>
    /// Skill data that supplies speed, range and injuredNum to the moving and area handlers. Only
    /// SetInfo assigns it, so any style that reads m_skill has to be set up through SetInfo first.
    /// </summary>
    private ActiveSkill m_skill;

    /// <summary>
    /// Point that the homing handlers steer toward, refreshed each frame from the target. For
    /// MoveBackAttack and Bumping it instead holds the caster's start position, and the distance
    /// travelled is measured from it.
    /// </summary>
    private Vector3 m_aimPos;
    /// <summary>
    /// Index into mSaveInfo.effectObj that picks the hit-effect prefab. Recycle and
    /// LineAttackEffect skip index 0. SetSummonData also uses it to choose the side of the offset:
    /// 0 places the summon on one side, any other value on the mirrored side.
    /// </summary>
    private int index;
    /// <summary>
    /// Hit effect most recently taken from the pool by CreateHurtEffect. It is overwritten on every
    /// call and cleared by InitNull.
    /// </summary>
    private GameObject effectObj;
    /// <summary>
    /// Seconds elapsed on this use's timeline. It is compared with the triggerTime entries and with
    /// buffTime, and every setup method starts it at 0.
    /// </summary>
    public float m_playTime;
    /// <summary>
    /// Position of the next triggerTime entry waiting to fire. AccordRecycleBuff sets it to 1000 so
    /// that no trigger condition can pass afterwards.
    /// </summary>
    private int m_triggerIndex;
    /// <summary>
    /// Shared number with several meanings: the cone width in degrees for SectorAttack, the push
    /// distance for DoPushBack (CheckBuff sets it from a repulse row), and the side and forward
    /// offset used when placing summons.
    /// </summary>
    public float angle;

    /// <summary>
    /// 记录移动距离
    /// </summary>
    private float recordMoveDistance;

    /// <summary>
    /// 当前特效距离目标位置
    /// </summary>
    private float distanceToTarget;

    /// <summary>
    /// Extra pooled object that OutSkillHurtCalculate returns to the pool together with this one
    /// when its time runs out.
    /// </summary>
    private GameObject createExtraEffect;

    /// <summary>
    /// 特效随着目标走
    /// </summary>
    public bool followItSelf;

    /// <summary>
    /// 目标模型控制器
    /// </summary>
    private Controller mTargetControl;

    /// <summary>
    /// Skill id for skill effects, or buff id once SetSkillBuffInfo has run. Dividing it by 100
    /// gives the common-template id: 120105 * 0.01f = 1201.05, which truncates to 1201. A value of
    /// 0 marks a plain attack that has no templates.
    /// </summary>
    public int m_skillId;
    /// <summary>
    /// Copy of m_skillId taken in SetInfo. ScopeSustainAttackControl checks this copy rather than
    /// m_skillId.
    /// </summary>
    private int m_recordSkillid;
    /// <summary>
    /// 敌我信息
    /// </summary>
    private int playerFlag;

    /// <summary>
    /// Stays true until the first moving frame of ParabolaAttackControl records the starting
    /// distance. It is set back to true on impact, so a reused pooled object records the distance
    /// again.
    /// </summary>
    private bool parabolaFlag = true;

    /// <summary>
    /// 属性变化
    /// </summary>
    public List<AttackAttributeType> m_attackAttribute = new List<AttackAttributeType>();

    /// <summary>
    /// 对应的属性数值
    /// </summary>
    public List<float> m_attributeNum = new List<float>();

    /// <summary>
    /// 影响属性
    /// </summary>
    AttackAttributeType m_AttAttributeType;

    /// <summary>
    /// Amount that BuffInvoke applies each tick to the stat named by m_AttAttributeType.
    /// BuffControl sets both fields from a remainHp row.
    /// </summary>
    float m_AttAttributeValue;

    /// <summary>
    /// Buffers the identifier.
    /// </summary>
    private List<int> buffId = new List<int>();

    /// <summary>
    /// Buff ids applied to the units that are hit (goal_buff), while buffId holds the ids applied
    /// to the caster (mybuff). An empty list, or a first element of 0, means there is nothing to
    /// apply.
    /// </summary>
    private List<int> buffOtherId = new List<int>();

    /// <summary>
    /// Detailed template for m_skillId. CheckBuff and the SetOutSide/Sync methods load it, and the
    /// handlers read mybuff, goal_buff and the effect rows from it, so it has to be loaded before a
    /// handler fires.
    /// </summary>
    private T_base_skilldetailed_Template detailtemp;

    /// <summary>
    /// The temp.(附加BUFF特效，用于删除，需要另外一个保存Buff的ID)
    /// </summary>
    private T_base_buff_Template temp;

    /// <summary>
    /// 缓存给攻击目标身上附加buff
    /// </summary>
    public BuffPosition m_buffPP;

    /// <summary>
    /// Transform that CreateBuff parents the current buff to. It is passed to GetResource before it
    /// is recomputed, so the pool call receives the parent chosen for the previous buff.
    /// </summary>
    private Transform mBuffParent;

    /// <summary>
    /// The m no hurt.
    /// </summary>
    private bool m_noHurt;

    /// <summary>
    /// 是否第一次刷新数值
    /// </summary>
    public bool resetSkill;

    /// <summary>
    /// The m Time skillcom.
    /// </summary>
    T_base_skillcommon_Template m_TempSkillcom;

    /// <summary>
    /// Copy of goal_buff made on the first BothHurtAttack tick. It refills buffOtherId when that
    /// list is empty, and OnDisable clears it.
    /// </summary>
    List<int> recordBuffid = new List<int>();
    /// <summary>
    /// Units already struck during the current Bumping charge, so each unit is hit at most once per
    /// charge. It is cleared in SetInfo and when the charge ends.
    /// </summary>
    List<GameObject> getTargetList = new List<GameObject>();

    /// <summary>
    /// Set by CheckBuff when the skill has a repulse row. It makes the hit handlers call DoPushBack
    /// after dealing damage.
    /// </summary>
    private bool m_pushBack;

    /// <summary>
    /// Objects whose layer RemoveBlackAttackTarget resets to Default. InitNull nulls each entry and
    /// clears the list on every disable.
    /// </summary>
    [HideInInspector]
    public List<Transform> m_FXLayerObjects;

    /// <summary>
    /// 墙体血量
    /// </summary>
    public int m_wallHp;

    /// <summary>
    /// 墙体唯一索引
    /// </summary>
    public long wallUId;

    /// <summary>
    /// 墙体初始血量(修改墙体显示数值)
    /// </summary>
    public int wallOriHp;

    /// <summary>
    /// 我方特效，用于标记血量墙体添加在那边
    /// </summary>
    public bool isPlayerEff;

    /// <summary>
    /// 血量条
    /// </summary>
    private GameObject mHpBar;

    /// <summary>
    /// Navigation hit record passed to BattleManager.SetBackSidePosition each time a unit is moved
    /// by push-back or placed as a summon.
    /// </summary>
    NavMeshHit m_backhit;

    /// <summary>
    /// DoubleLineEffect found on this object. The moving handlers look it up each frame to update
    /// the line's end points.
    /// </summary>
    private DoubleLineEffect lineEff;

    void Awake()
    {   
        
    }

    /// <summary>
    /// Runs when the pool deactivates the object. It resets per-use state, stops the BuffInvoke
    /// loop and removes the AttackAction delegate that SetOutSideSkillInfo adds, so a reused object
    /// cannot keep ticking for an earlier use.
    /// </summary>
    void OnDisable()
    {
        // playerFlag goes back to 0, the player's side, so a later use counts as friendly unless
        // its setup method marks it as enemy.
        playerFlag = 0;
        syncLeftTime = 0;
        distanceToTarget = 0;
        // Stops the repeating BuffInvoke that BuffControl starts for remainHp buffs. Without this,
        // a recycled buff would keep changing its old holder's HP.
        CancelInvoke("BuffInvoke");
        MyBattleTool.RemoveGameDelegate(AttackAction);
        recordBuffid.Clear();

        // Drops every object reference last, so the pooled instance holds no units or templates
        // from its previous use. buffTime, mAttackSytle and triggerTime are kept because they
        // configure the prefab itself.
        InitNull();
    }

    /// <summary>
    /// Called once per frame by Unity. Objects also registered through SetOutSideSkillInfo get
    /// AttackAction from the MyBattleTool delegate as well.
    /// </summary>
    void Update()
    {
        // A null BattleManager.instrance means no battle is running, so only the timed
        // self-recycle of AttackActionInHall applies.
        if ((null != BattleManager.instrance))
        {
            AttackAction();
        } else
        {
            AttackActionInHall();
        }
    }

    void InitNull()
    {
        self = null;
        mTarget = null;
        m_skill = null;
        mTargetControl = null;
        mSaveInfo = null;
        effectObj = null;
        m_attackAttribute.Clear();
        m_attributeNum.Clear();
        mBuffParent = null;
        mHpBar = null;

        for (int i = 0; i < m_FXLayerObjects.Count; i++)
        {
            m_FXLayerObjects[i] = null;
        }
        m_FXLayerObjects.Clear();
    }

    /// <summary>
    /// Sets the info.
    /// </summary>
    /// <param name="obj">Object.攻击源.</param>
    /// <param name="target">Target.目标.</param>
    /// <param name="getInfo">Get info.动作信息.</param>
    /// <param name="skill">Skill.技能.</param>
    /// <param name="getIndex">Get index.动作信息.</param>
    public void SetInfo(GameObject obj,GameObject target, SaveAnimationInfo getInfo, ActiveSkill skill,int getIndex)
    {
        // Prepares a fresh use for a caster-driven effect: it stores the caster, target, animation
        // data and skill, resets the timeline and the hurt and push flags, runs style-specific
        // placement, and ends with CheckBuff. obj must carry a Controller, because its skillId is
        // read at once.
        self = obj;
        mTarget = target;
        m_skill = skill;
        mSaveInfo = getInfo;
        index = getIndex;
        m_playTime = 0;
        m_triggerIndex = 0;
        m_noHurt = false;
        m_pushBack = false;
        // The skill id comes from the caster's Controller rather than from a parameter. A null
        // obj, or an obj without a Controller, throws here.
        m_skillId = self.GetComponent<Controller>().skillId;
        m_recordSkillid = m_skillId;

        // Records the start position and the initial distance to the target. DoBackAttackAction
        // dashes the caster until it is 1.6 units farther from the start than this distance.
        if (mAttackSytle == AttackStyle.MoveBackAttack)
        {
            // Example: caster 5 units from the target gives distanceToTarget 5, so the dash ends
            // once the caster is more than 6.6 units from m_aimPos.
            distanceToTarget = Vector3.Distance(self.transform.position, mTarget.transform.position);
            m_aimPos = self.transform.position;
            Debug.Log(" distance = " + distanceToTarget);
        }

        // A charge runs from the caster's current position for the release_dis of the skill's
        // common template.
        if (mAttackSytle == AttackStyle.Bumping)
        {
            m_aimPos = self.transform.position;
            // The template id is m_skillId / 100 with integer division, e.g. 120105 gives 1201.
            distanceToTarget = XMLManager.GetSkillCommonDSTplt(m_skillId / 100).release_dis;
            // Faces the effect toward the target at the start of the charge.
            transform.LookAt(mTarget.transform.position);
            getTargetList.Clear();
        }
        // CloseSelf effects attach to an anchor on the target and need a non-null target. m_buffPP
        // on the prefab picks the anchor.
        if (mAttackSytle == AttackStyle.CloseSelf && mTarget != null)
        {

            //添加在头顶

            if (m_buffPP == BuffPosition.HeadTop)
            {
                // Head-top effects sit at the target's mBuffPoint with zero local offset, so they
                // follow the target.
                transform.parent = mTarget.GetComponent<Controller>().mBuffPoint.transform;
                transform.localPosition = Vector3.zero;
            }
            //添加在胸口
            if (m_buffPP == BuffPosition.CenterGravity)
            {
                // Detaches this effect first so that the hiding loop below treats it as outside
                // the mid point. Then, when the mid point holds more than one child, every
                // grandchild of those children is deactivated, hiding chest effects already shown,
                // and this effect is parented there alone.
                transform.parent = null;

                if (target.GetComponent<Controller>().mMidPoint.transform.childCount > 1)
                {
                    foreach (Transform childObj in target.GetComponent<Controller>().mMidPoint.transform)
                    {
                        if (childObj != null && childObj != transform.gameObject)
                        {
                            foreach (Transform grandChild in childObj)
                            {
                                if (grandChild != null)
                                {
                                    grandChild.gameObject.SetActive(false);
                                }
                            }
                        }
                    }
                }

                // Parented at the target's mid point with zero local offset, so the effect moves
                // with the target's body.
                transform.parent = target.GetComponent<Controller>().mMidPoint.transform;
                transform.localPosition = Vector3.zero;
            }
        }
        // The common template is loaded only for real skills. Handlers that read hurt_type guard
        // the read with 0 < m_skillId, since m_TempSkillcom may still hold the template of a
        // previous use.
        if (m_skillId > 0)
        {
            // Truncating the float product gives the common-template id: 120105 * 0.01f = 1201.05,
            // giving 1201.
            m_TempSkillcom = XMLManager.GetSkillCommonDSTplt((int)(m_skillId * 0.01f));
        }

        // mTargetControl stays null when there is no target, and FollowAttack then aims at the
        // target's transform position instead of its attack point.
        if (target)
        {
            mTargetControl = target.GetComponent<Controller>();
        }
        // CheckBuff runs last because it reads self, mTarget and m_skillId, all assigned above.
        CheckBuff();
    }

    /// <summary>
    /// Sets the skill buff info.
    /// </summary>
    /// <param name="target">Target.对象.</param>
    /// <param name="_buffTime">Buff time.Buff时间.</param>
    /// <param name="type">Type.Buff所控制属性.</param>
    /// <param name="attribute">Attribute.Buff所控制属性值.</param>
    public void SetSkillBuffInfo(GameObject target, float _buffTime, List<AttackAttributeType> type,List<float> attribute,int skillid)
    {
        // Called by CreateBuff on the pooled buff object. self becomes the unit that carries the
        // buff, not the caster, and buffTime becomes the buff's duration after resistance.
        self = target;
        buffTime = _buffTime;
        // Counts how many times this object has been configured as a buff. Nothing shown here
        // resets it.
        buffOverLay++;
        // The attribute lists are copied element by element. The caller clears its own lists
        // straight after this call, so keeping references to them would leave this buff with no
        // attributes.
        m_attackAttribute.Clear();
        m_attributeNum.Clear();
        // attribute must have at least as many entries as type; the two lists are paired by index.
        for (int i = 0;i < type.Count;i++)
        {
            m_attackAttribute.Add(type[i]);
            m_attributeNum.Add(attribute[i]);
        }
        // Restarting the timeline lets BuffControl apply the attributes again on its next frame.
        m_triggerIndex = 0;
        m_playTime = 0;
        m_skillId = skillid;
        // In this mode m_skillId is the buff id, and the buff template stored in temp later
        // supplies hurt_type when BuffControl removes the buff from the holder's list.
        temp = XMLManager.GetbuffDSTplt(m_skillId);
    }

    /// <summary>
    /// 设置专门处理技能AttacTarget数据
    /// </summary>
    /// <param name="skillId">Skill identifier.技能ID</param>
    /// <param name="isMyself">My self.是否是用户方技能.</param>
    public void SetOutSideSkillInfos(int skillId, bool isMyself,long uid = 0,int hp = 0)
    {
        // Configures an effect that has no caster, such as a placed area or wall skill. It stores
        // the side, the wall id and the wall's starting HP, resets the timeline and loads the
        // templates that the OutSide and Otc handlers read.
        isPlayerEff = isMyself;
        // Only in the listed modes does an enemy-side effect set playerFlag to 1. In any other
        // mode the flag keeps its current value, which is 0 after OnDisable.
        if(GameManager.instrance.BothPvpMine() || GameManager.instrance.unionBossLv != 0 || GameManager.instrance.TypeNewLadder() || GameManager.instrance.TypeRelicWarPVP())
        {
            if(!isPlayerEff)
            {
                playerFlag = 1;
            }
        }

        // wallUId keys the server hurt entries that GetDamage(Controller) looks up in
        // ladderHurtList.
        wallUId = uid;

        // A player-side use clears the battle manager's stored wall id.
        if (isMyself)
        {
            BattleManager.instrance.myWallUId = 0;
        }
        // 0 means the wall HP will come from the buff template when Otc_Wall spawns the wall.
        wallOriHp = hp;
        m_playTime = 0;
        m_skillId = skillId;
        m_triggerIndex = 0;
        // The common-template id is the skill id divided by 100: 250101 gives 2501.
        m_TempSkillcom = XMLManager.GetSkillCommonDSTplt((int)(skillId * 0.01f));
        // Fills buffId and buffOtherId for the handlers. Both are the template's own list objects,
        // not copies.
        buffId = XMLManager.GetSkilldetailedDSTplt(m_skillId).mybuff;
        buffOtherId = XMLManager.GetSkilldetailedDSTplt(m_skillId).goal_buff;
        detailtemp = XMLManager.GetSkilldetailedDSTplt(m_skillId);
    }

    public void SyncOutSideSkillInfo(int skillId, bool isMyself, float leftTime,long uid = 0,int hp = 0)
    {
        // Server-sync counterpart of SetOutSideSkillInfos. Here playerFlag is set from isMyself in
        // every mode, and the remaining lifetime is stored for walls spawned later.
        isPlayerEff = isMyself;
        // playerFlag 0 marks the player's side and 1 the enemy side; the OutSide and Otc branches
        // of AttackAction read it to choose target lists.
        playerFlag = isMyself ? 0 : 1;
        wallUId = uid;
        wallOriHp = hp;
        m_skillId = skillId;
        // The timeline restarts from zero for this use.
        m_playTime = 0;
        m_triggerIndex = 0;
        // Otc_Wall gives spawned walls this remaining time as their buffTime when it is non-zero,
        // instead of the template duration.
        syncLeftTime = leftTime;
        m_TempSkillcom = XMLManager.GetSkillCommonDSTplt((int)(skillId * 0.01f));
        detailtemp = XMLManager.GetSkilldetailedDSTplt(m_skillId);
    }

    /// <summary>
    /// Sets the out side skill info.
    /// </summary>
    /// <param name="skillId">Skill identifier.</param>
    /// <param name="player">Player.我方：0，敌方：1.</param>
    public void SetOutSideSkillInfo(int skillId, int player)
    {
        // Configures an effect without a caster whose side is given directly as 0 (player) or 1
        // (enemy), and also registers AttackAction with MyBattleTool so it is driven from there.
        m_playTime = 0;
        m_skillId = skillId;
        m_triggerIndex = 0;
        m_TempSkillcom = XMLManager.GetSkillCommonDSTplt((int)(skillId * 0.01f));
        // playerFlag decides which list is hit in the OutSide, Otc, Lightning and BothHurt
        // branches.
        playerFlag = player;
        //特效控制
        MyBattleTool.AddInGameDelegate(AttackAction);
        detailtemp = XMLManager.GetSkilldetailedDSTplt(m_skillId);
    }
    /// <summary>
    /// 如果已经冷却完毕，持续buff特效进行立即回收
    /// </summary>
    public void AccordRecycleBuff()
    {
        // Ends a lasting buff at once: the delegate is removed, the lifetime is set to 0 and the
        // trigger index is pushed past any list, then a single AttackAction call runs the
        // handler's expiry path.
        MyBattleTool.RemoveGameDelegate(AttackAction);
        buffTime = 0;
        // 1000 is above any triggerTime count in use, so no trigger can fire during the final
        // call.
        m_triggerIndex = 1000;
        // With buffTime 0, the handler's m_playTime += deltaTime > 0 check passes, so it recycles
        // the object; in BuffControl it also removes the stat changes first.
        AttackAction();//重新归还予以回收
    }
    /// <summary>
    /// BuffJude 触发技能BUFF
    /// </summary>
     void CheckBuff()
     { 
        // Plain attacks (id 0 or below) have no templates, so buff and effect lists are left as
        // they are.
        if(m_skillId <= 0)
        {
            return;
        }
        // Loads the detailed template and the caster-buff and target-buff id lists that later
        // handlers use.
        detailtemp = XMLManager.GetSkilldetailedDSTplt(m_skillId);
        buffId = detailtemp.mybuff;
        buffOtherId = detailtemp.goal_buff;

        m_attackAttribute.Clear();
        m_attributeNum.Clear();

        // Collects every attribute row of every caster buff into m_attackAttribute and
        // m_attributeNum, paired by index.
        int idCount = buffId.Count;
        int temCount = 0;
        for (int i = 0; i < idCount; i++)
        {
            // A first id of 0 marks an empty buff list, so nothing is collected.
            if (buffId[0] == 0)
            {
                break;
            }
            // temp keeps the last buff template loaded here; SummomControl later reads its effect
            // rows.
            temp = XMLManager.GetbuffDSTplt(buffId[i]);
            temCount = temp.effect.Count;
            for (int j = 0; j < temCount; j++)
            {
                m_attackAttribute.Add(GlobelManager.GetAttributeType(temp.effect[j][0]));

                // This checks how many effect rows the buff has, not how many columns a row has.
                // With two or more rows each row's value is parsed; with a single row, a type of
                // "0" maps to 0 and any other type is parsed.
                if(temp.effect.Count >= 2)
                {
                    m_attributeNum.Add(float.Parse(temp.effect[j][1], System.Globalization.CultureInfo.InvariantCulture));
                }
                else if(temp.effect[j][0] == "0")
                {
                    m_attributeNum.Add(0);
                }
                else
                {
                    m_attributeNum.Add(float.Parse(temp.effect[j][1], System.Globalization.CultureInfo.InvariantCulture));
                }

            }
            // Special-effect rows whose type is "0" are skipped, and the others add to the same
            // paired lists.
            temCount = temp.special_effect.Count;
            for (int j = 0; j < temCount; j++)
            {
                if(temp.special_effect[j][0] != "0")
                {
                    m_attackAttribute.Add(GlobelManager.GetAttributeType(temp.special_effect[j][0]));
                    m_attributeNum.Add(float.Parse(temp.special_effect[j][1], System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }

        // Applies the skill's own effect rows at once. A row of type "0" ends CheckBuff
        // immediately, so rows after it are ignored.
        temCount = detailtemp.effect.Count;
        if(temCount > 0)
        {
            for(int i = 0;i < temCount;i++)
            {
                string str = detailtemp.effect[i][0];

                // Returning here also skips any later rows of this skill.
                if(str == "0")
                {
                    return;
                }

                // Values of skill effect rows must be integer text, while buff values above are
                // parsed as invariant floats.
                int n = int.Parse(detailtemp.effect[i][1]);

                // GlobelManager maps the row's type string to an attribute kind, and the switch
                // acts on the four kinds below; other kinds are ignored here.
                AttackAttributeType atk = GlobelManager.GetAttributeType(str);

                switch(atk)
                {
                    // Instant heal or damage on the target, shown as a HUD number, applied only
                    // when the target has an HP bar.
                    case AttackAttributeType.remainHp:

                        // Example: a row value of 200 shows +200 over the target and passes 200 to
                        // SetStatusCal.
                        if(mTarget != null && mTarget.GetComponent<Controller>().mHpBar != null)
                        {
                            BattleManager.instrance.CreateHUDNum(mTarget.transform,(int)n,AttackDescript.none);
                            mTarget.GetComponent<Controller>().status.SetStatusCal(AttackAttributeType.remainHp,n,AddType.itSelf);
                            mTarget.GetComponent<Controller>().mHpBar.GetComponent<HUDHp>().SetValue();

                        }

                        break;
                    // Clears the target's buffs of category 2 through ClearBuffList.
                    case AttackAttributeType.dispelFriend:

                        if(mTarget != null)
                        {
                            mTarget.GetComponent<Controller>().ClearBuffList(2);
                        }

                        break;
                    // Clears the target's buffs of category 1 through ClearBuffList.
                    case AttackAttributeType.dispelHarmful:

                        if(mTarget != null)
                        {
                            mTarget.GetComponent<Controller>().ClearBuffList(1);
                        }

                        break;
                    // A value of exactly -1000 marks a skill that deals no damage;
                    // GetDamage(GameObject, GameObject) checks m_noHurt and does nothing.
                    case AttackAttributeType.apAttackPer:
                        if ((int.Parse(detailtemp.effect[i][1])) == -1000)
                        {
                            m_noHurt = true;
                        }
                        // A positive use_life is applied to the caster's own HP, shown as a HUD
                        // number on the caster.
                        if (detailtemp.use_life > 0)
                        {
                            n = detailtemp.use_life;
                            BattleManager.instrance.CreateHUDNum(self.transform, n, AttackDescript.none);
                            self.GetComponent<Controller>().status.SetStatusCal(AttackAttributeType.remainHp, n, AddType.itSelf);
                        }
                        break;
                    // Stores the repulse value in angle as the push distance that DoPushBack uses.
                    case AttackAttributeType.repulse:
                        m_pushBack = true;
                        angle = n;
                        break;
                }


            }
        }
    }

    /// <summary>
    /// 处理技能攻击特效(玩家进入主城的的效果)  
    /// </summary>
    void AttackActionInHall()
    {
        // Outside battle every effect lives at most 3 seconds: buffTime 5 is cut to 3, and the
        // object is recycled on the first frame m_playTime exceeds 3.
        if (buffTime > 3.0f)
        {
            buffTime = 3.0f;
        }
        // The recycle happens on the frame after the limit is passed, because time is added only
        // in the else branch.
        if (m_playTime > buffTime)
        {
            m_playTime = 0;
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
        else
        {
            m_playTime += Time.deltaTime;
        }
    }


    /// <summary>
    /// 处理技能攻击特效(玩家进入战斗处) 
    /// </summary>
    void AttackAction()
    {
        // Dispatches to the handler of the configured style. Where a caster exists, a "Player" tag
        // means the enemys list is hostile and the heros list is friendly. Where a hurt_type is
        // checked, 1 selects the hostile list and other values select the caster's own side.
        switch (mAttackSytle)
        {
            case AttackStyle.FollowAttack:
                FollowAttack();
                break;
            case AttackStyle.LineNearAttack:

                // Player casters sweep enemies and all other casters sweep heroes. The true
                // argument makes the line end after travelling m_skill.range in the listed PVE and
                // mine modes.
                if (self.CompareTag("Player"))
                {
                    LineAttackControl(true, BattleManager.instrance.enemys);
                }
                else
                {
                    LineAttackControl(true, BattleManager.instrance.heros);
                }

                break;
            case AttackStyle.LineFarAttackk:

                if (self.CompareTag("Player"))
                {
                    LineAttackControl(false, BattleManager.instrance.enemys);
                }
                else
                {
                    LineAttackControl(false, BattleManager.instrance.heros);
                }

                break;
            case AttackStyle.CloseSingle:
                CloseAttack();
                break;
            case AttackStyle.CloseSelf:
                CloseSelfAttack();
                break;
            case AttackStyle.RoundnessAttack:

                if (self.CompareTag("Player"))
                {
                    // hurt_type 1 is a damaging area, so a player's area lands on enemies; any
                    // other type, such as a heal, lands on the player's own heroes.
                    if (0 < m_skillId && m_TempSkillcom.hurt_type == 1)
                    {
                        RoundAttackSelfControl(BattleManager.instrance.enemys, mTarget);
                    }
                    else
                    {
                        RoundAttackSelfControl(BattleManager.instrance.heros, mTarget);
                    }
                } else
                {
                    if (0 < m_skillId && m_TempSkillcom.hurt_type == 1)
                    {
                        RoundAttackSelfControl(BattleManager.instrance.heros, mTarget);
                    }
                    else
                    {
                        RoundAttackSelfControl(BattleManager.instrance.enemys, mTarget);
                    }
                }

                break;
            case AttackStyle.RoundFlyAttack:

                if (self.CompareTag("Player"))
                {
                    if (0 < m_skillId && m_TempSkillcom.hurt_type == 1)
                    {
                        RoundAttackControl(BattleManager.instrance.enemys);
                    }
                    else
                    {
                        RoundAttackControl(BattleManager.instrance.heros);
                    }
                } else
                {
                    if (0 < m_skillId && m_TempSkillcom.hurt_type == 1)
                    {
                        RoundAttackControl(BattleManager.instrance.heros);
                    }
                    else
                    {
                        RoundAttackControl(BattleManager.instrance.enemys);
                    }
                }

                break;
            case AttackStyle.RoundnessSelfAttack:

                if (self.CompareTag("Player"))
                {
                    if (0 < m_skillId && m_TempSkillcom.hurt_type == 1)
                    {
                        RoundAttackSelfControl(BattleManager.instrance.enemys, self);
                    }
                    else
                    {
                        RoundAttackSelfControl(BattleManager.instrance.heros, self);
                    }
                } else
                {
                    if (0 < m_skillId && m_TempSkillcom.hurt_type == 1)
                    {
                        RoundAttackSelfControl(BattleManager.instrance.heros, self);
                    }
                    else
                    {
                        RoundAttackSelfControl(BattleManager.instrance.enemys, self);
                    }
                }

                break;
            case AttackStyle.SectorAttack:

                // Sectors from player casters damage enemies only when hurt_type is 1. find_type 1
                // centres the cone check on the target, and any other value centres it on the
                // caster.
                if (self.CompareTag("Player"))
                {
                    if (0 < m_skillId && m_TempSkillcom.hurt_type == 1)
                    {
                        // The centre unit passed here is always accepted by SectorAttack even when
                        // it lies outside the cone.
                        if (m_TempSkillcom.find_type == 1)
                        {
                            SectorAttack(BattleManager.instrance.enemys, mTarget);
                        }
                        else
                        {
                            SectorAttack(BattleManager.instrance.enemys, self);
                        }
                    }
                    else
                    {
                        SectorAttack(BattleManager.instrance.heros, self);
                    }
                } else
                {
                    SectorAttack(BattleManager.instrance.heros, self);
                }

                break;
            case AttackStyle.ParabolaAttack:
                if (self.CompareTag("Player"))
                {
                    ParabolaAttackControl(BattleManager.instrance.enemys);
                }
                else
                {
                    ParabolaAttackControl(BattleManager.instrance.heros);
                }
                break;
            case AttackStyle.Buffer:
                BuffControl();
                break;
            case AttackStyle.RectangleAttack:
                if (self.CompareTag("Player"))
                {
                    RectangleAttackControl(BattleManager.instrance.enemys);
                }
                else
                {
                    RectangleAttackControl(BattleManager.instrance.heros);
                }
                break;
            case AttackStyle.LineAttackJude:

                if (self.CompareTag("Player"))
                {
                    LineJudgeInRectControl(BattleManager.instrance.enemys);
                }
                else
                {
                    LineJudgeInRectControl(BattleManager.instrance.heros);
                }

                break;
            case AttackStyle.OutSide_RangeSkill:

                // Effects without a caster use playerFlag instead of a tag: with hurt_type 1,
                // player side (0) hits enemies and enemy side hits heroes; hurt_type 2 reverses
                // this; hurt_type 3 hits every model.
                if (0 < m_skillId && m_TempSkillcom.hurt_type == 1)
                {
                    if(playerFlag != 0)
                    {
                        OutSkillHurtCalculate(BattleManager.instrance.heros, this.transform.position);
                    }
                    else
                    {
                        OutSkillHurtCalculate(BattleManager.instrance.enemys, this.transform.position);
                    }


                }
                else if (0 < m_skillId && m_TempSkillcom.hurt_type == 2)
                {
                    if(playerFlag != 0)
                    {
                        OutSkillHurtCalculate(BattleManager.instrance.enemys, this.transform.position);
                    }
                    else
                    {
                        OutSkillHurtCalculate(BattleManager.instrance.heros, this.transform.position);
                    }

                }
                else if (0 < m_skillId && m_TempSkillcom.hurt_type == 3)
                {
                    // hurt_type 3 affects both sides through allModels.
                    OutSkillHurtCalculate(BattleManager.instrance.allModels, this.transform.position);
                }

                break;

            case AttackStyle.Summon:
                SummomControl();
                break;
            case AttackStyle.ScopeSustainAttack:

                if (self.CompareTag("Player"))
                {
                    ScopeSustainAttackControl(BattleManager.instrance.enemys);
                }
                else
                {
                    ScopeSustainAttackControl(BattleManager.instrance.heros);
                }

                break;
            case AttackStyle.Otc_JudgeInRect:

                // Same side rules as OutSide_RangeSkill, but targets are chosen by a centred
                // rectangle check around this object.
                if (0 < m_skillId)
                {
                    if (m_TempSkillcom.hurt_type == 1)
                    {
                        if (playerFlag != 0)
                        {
                            OtcJudgeInRectControl(BattleManager.instrance.heros);
                        }
                        else
                        {
                            OtcJudgeInRectControl(BattleManager.instrance.enemys);
                        }
                    }
                    else if (m_TempSkillcom.hurt_type == 2)
                    {
                        if (playerFlag != 0)
                        {
                            OtcJudgeInRectControl(BattleManager.instrance.enemys);
                        }
                        else
                        {
                            OtcJudgeInRectControl(BattleManager.instrance.heros);
                        }
                    }
                    else if (m_TempSkillcom.hurt_type == 3)
                    {
                        OtcJudgeInRectControl(BattleManager.instrance.allModels);
                    }
                }


                break;

            case AttackStyle.Otc_Lightning:

                if (0 < m_skillId && m_TempSkillcom.hurt_type == 1)
                {
                    if (playerFlag != 0)
                    {
                        LightningControl(BattleManager.instrance.heros);
                    }
                    else
                    {
                        LightningControl(BattleManager.instrance.enemys);
                    }


                }
                else if (0 < m_skillId && m_TempSkillcom.hurt_type == 2)
                {
                    if (playerFlag != 0)
                    {
                        LightningControl(BattleManager.instrance.enemys);
                    }
                    else
                    {
                        LightningControl(BattleManager.instrance.heros);
                    }

                }
                else if (0 < m_skillId && m_TempSkillcom.hurt_type == 3)
                {
                    LightningControl(BattleManager.instrance.allModels);
                }

                break;

            case AttackStyle.BothHurtAttack:

                // Ticks only while the battle is in progress, so pauses and endings stop the
                // damage.
                if (BattleManager.instrance.state == BattleState.During)
                {
                    // Fires once per second of battle time: after 2.5 seconds it has fired twice,
                    // with 0.5 seconds already counted toward the next tick.
                    if (m_playTime >= 1.0f)
                    {
                        m_playTime = 0;//重置

                        BothHurtAttack();
                    }
                    else
                    {
                        m_playTime += Time.deltaTime;
                    }
                }

                break;
            case AttackStyle.Wall:
                // A wall lives for buffTime seconds of battle time, then leaves its side's wall
                // list and returns its HP bar and itself to the pool.
                if (BattleManager.instrance.state == BattleState.During)
                {
                    // buffTime is set by Otc_Wall when it spawns the wall, from the sync time or
                    // the template duration.
                    if (m_playTime >= buffTime)
                    {
                        m_playTime = 0;

                        // isPlayerEff decides which wall list holds this object, matching where
                        // Otc_Wall added it.
                        if(isPlayerEff)
                        {
                            BattleManager.instrance.myWallModels.Remove(this.gameObject);
                        }
                        else
                        {
                            BattleManager.instrance.otherWallModels.Remove(this.gameObject);

                        }
                        if (null != mHpBar)
                        {
                            PoolManager.instrance.RecycleResource(mHpBar);
                        }
                        PoolManager.instrance.RecycleResource(this.gameObject);

                    }
                    else
                    {
                        m_playTime += Time.deltaTime;
                    }
                }

                // In PVE instances whose id ends in 11, the wall is also recycled as soon as no
                // enemies remain.
                if (GameManager.instrance.TypePVE() && (GameManager.instrance.instanceId % 100 == 11)  && BattleManager.instrance.enemys.Count == 0)
                {
                    PoolManager.instrance.RecycleResource(this.gameObject);
                }
                break;

            case AttackStyle.Otc_Wall:

                if (BattleManager.instrance.state == BattleState.During)
                {
                    // An Otc_Wall object is a delayed spawner: after buffTime it creates one wall
                    // per caster buff id and then recycles itself.
                    if (m_playTime >= buffTime)
                    {
                        if(m_skillId > 0)
                        {
                            // The templates must be loaded beforehand by SetOutSideSkillInfos or
                            // SyncOutSideSkillInfo; those setups leave m_playTime at 0.
                            buffId = detailtemp.mybuff;
                            buffOtherId = detailtemp.goal_buff;

                            // A null list, an empty list or a first id of 0 means no walls are
                            // spawned.
                            if (buffId!= null && buffId.Count > 0 && buffId[0] != 0)
                            {
                                for (int i = 0; i < buffId.Count; i++)
                                {
                                    GameObject obj = null;
                                    T_base_buff_Template temp = XMLManager.GetbuffDSTplt(buffId[i]);
                                    // The wall prefab is named by the buff's release_effect.
                                    obj = PoolManager.instrance.GetResource(temp.release_effect);
                                    Debug.Log("objName = " + obj.name);

                                    // Tag and layer mark the wall's side so that other code can
                                    // tell player walls from enemy walls.
                                    if (isPlayerEff)
                                    {
                                        obj.tag = "Player";
                                        obj.layer = LayerMask.NameToLayer("Hero");
                                    }
                                    else
                                    {
                                        obj.tag = "Enemy";
                                        obj.layer = LayerMask.NameToLayer("Enemy");
                                    }

                                    // Copies this spawner's local position to the new wall.
                                    obj.transform.localPosition = transform.localPosition;

                                    if (isPlayerEff)
                                    {
                                        BattleManager.instrance.myWallModels.Add(obj);
                                    }
                                    else
                                    {
                                        BattleManager.instrance.otherWallModels.Add(obj);
                                    }

                                    AttackTarget att = null;

                                    // Only buffs whose first effect row has a real type get wall
                                    // HP, lifetime and an HP bar.
                                    if (temp.effect[0][0] != "0")
                                    {
                                        att = obj.GetComponent<AttackTarget>();
                                        // Server HP wins when non-zero, otherwise the first row's
                                        // value is used: wallOriHp 0 and value "500" give a 500 HP
                                        // wall.
                                        att.m_wallHp = wallOriHp != 0 ? wallOriHp : int.Parse(temp.effect[0][1]);
                                        // A non-zero syncLeftTime gives the remaining time from
                                        // the server, otherwise the full template duration is
                                        // used.
                                        att.buffTime = syncLeftTime != 0 ? syncLeftTime : temp.duration;
                                        att.wallUId = wallUId;
                                        att.wallOriHp = att.m_wallHp;
                                        att.isPlayerEff = isPlayerEff;
                                        // The HP bar is created for the new wall and stored on it,
                                        // so the wall's expiry and GetDamage can update and
                                        // recycle it.
                                        att.mHpBar = BattleManager.instrance.CreateHPBar(obj, 0.4f,null,att.m_wallHp, att.wallOriHp);
                                    }

                                    att = null;
                                    obj = null;
                                }
                            }

                        }

                        // The spawner recycles itself even when no walls were created.
                        m_playTime = 0;
                        PoolManager.instrance.RecycleResource(this.gameObject);
                    }
                    else
                    {
                        m_playTime += Time.deltaTime;
                    }
                }

                break;
            case AttackStyle.SelfSkillLighting:

                if (self.CompareTag("Player"))
                {
                    SetMySelfSkillLighting(BattleManager.instrance.enemys);
                }
                else
                {
                    SetMySelfSkillLighting(BattleManager.instrance.heros);
                }
                break;
            case AttackStyle.MoveBackAttack:
                DoBackAttackAction();
                break;
            case AttackStyle.MoveForwardAttack:
                DoForwardAttacion();
                break;
            case AttackStyle.FlyFollow:
                FlyFollowAtcion();
                break;
            case AttackStyle.Bumping:
                DoBumpingAction();
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 范围持续攻击
    /// </summary>
    /// <param name="listTarget">List target.</param>
    void ScopeSustainAttackControl(List<GameObject> listTarget)
    {
        // A lingering area that fires at each trigger time and recycles after buffTime.
        m_playTime += Time.deltaTime;
        Debug.Log("m_playTime = " + m_playTime);

        // Each triggerTime entry fires once: on the first frame m_playTime exceeds
        // triggerTime[m_triggerIndex] the handler acts and moves to the next entry. With entries
        // {0.2, 0.8} it fires just after 0.2 s and just after 0.8 s, and at most one entry fires
        // per frame.
        if (m_triggerIndex < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]))
        {
            // Checks the id copied in SetInfo, so plain attacks with id 0 only advance the
            // trigger.
            if (0 < m_recordSkillid)
            {
                int targetCount = listTarget.Count;
                buffId = detailtemp.mybuff;
                buffOtherId = detailtemp.goal_buff;

                // Caster buffs are applied once per trigger.
                if (buffId != null && buffId.Count > 0 && buffId[0] != 0)
                {
                    CreateBuff(self, buffId);
                }

                // AIRun means local computation; in real-time battles GetLadderDamager applies
                // server results instead.
                if (GameManager.instrance.AIRun())
                {
                    for (int i = 0; i < targetCount; i++)
                    {
                        Controller control = listTarget[i].GetComponent<Controller>();

                        // A unit qualifies only when alive, not dead, within find_R of this
                        // object's local position, and only when injuredNum is -1, the value the
                        // other handlers treat as no target limit.
                        if (control.status.statusCal.life > 0 && !control.isDeath && Vector3.Distance(transform.localPosition, listTarget[i].transform.localPosition) < m_TempSkillcom.find_R && m_skill.injuredNum == -1)
                        {
                            // Hit effects are drawn only for damaging areas (hurt_type 1). This
                            // branch applies no damage itself.
                            if (index < mSaveInfo.effectObj.Length && (m_TempSkillcom.hurt_type == 1))
                            {
                                CreateHurtEffect(mSaveInfo.effectObj[index].name, listTarget[i]);
                            }

                            // Target buffs skip the caster, unless the area is friendly (hurt_type
                            // 2), in which case the caster receives them too.
                            if (listTarget[i] != self || m_TempSkillcom.hurt_type == 2)
                            {
                                if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                {
                                    CreateBuff(listTarget[i], buffOtherId);
                                }
                            }
                        }
                        control = null;
                    }
                } else if (GameManager.instrance.TypeRealTimeBattle())
                {
                    // The server's defender list decides who is affected in real-time battles.
                    GetLadderDamager(listTarget);
                }
            }

            // The trigger advances even when no unit qualified.
            m_triggerIndex++;
        }

        // Recycling is checked every frame independently of the triggers, so entries later than
        // buffTime never fire.
        if (m_playTime > buffTime)
        {
            m_playTime = 0;
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    #region Buff Use
    /// <summary>
    /// Buffs the invoke.
    /// </summary>
    void BuffInvoke()
    {
        // Ticks only while the battle manager allows control.
        if (BattleManager.instrance.canController)
        {
            // self is the buff's holder as set by SetSkillBuffInfo.
            Controller mAttackController = self.GetComponent<Controller>();
            if (null != self)
            {
                // In real-time battles only HP changes are applied locally; other stat ticks are
                // skipped.
                if(!GameManager.instrance.TypeRealTimeBattle() || m_AttAttributeType == AttackAttributeType.remainHp)
                {
                    // The tick shows the value as a HUD number and adds it to the stat through
                    // SetStatusCal.
                    BattleManager.instrance.CreateHUDNum(self.transform, (int)m_AttAttributeValue,AttackDescript.none);
                    mAttackController.status.SetStatusCal(m_AttAttributeType, m_AttAttributeValue, AddType.itSelf);
                }

            }
            // Once the battle leaves the During state the repeating call cancels itself.
            if (BattleState.During != BattleManager.instrance.state && IsInvoking("BuffInvoke"))
            {
                CancelInvoke("BuffInvoke");
            }
            // After each tick every attribute of this buff is set back to 0 on the holder through
            // SetOther.
            for (int i = 0, length = m_attackAttribute.Count; i < length; i++)
            {
                mAttackController.status.SetOther(m_attackAttribute[i], 0, AddType.otherSelf);
            }
        }
    }

    /// <summary>
    /// 给目标添加BUFF
    /// </summary>
    /// <param name="target">Target.目标.</param>
    /// <param name="skillId">Skill identifier.Buff的ID列表.</param>
    void CreateBuff(GameObject target, List<int> skillId)
    {
        // Targets with no Status, or marked as ignoring control or as invulnerable, receive no
        // buffs at all.
        Status targetStatus = target.GetComponent<Status>();
        if (targetStatus == null || targetStatus.statusCal.isIgnoreControl || targetStatus.statusCal.isGod)
        {
            return;
        }

        //魔法免疫时去除魔法类BUFF
        if (targetStatus.statusCal.isBuffimmunityMagic)
        {
            // Magic-immune targets drop every buff whose buff_type is 2. Example: ids [A (type 2),
            // B (type 1)] leave only [B]; if every id is removed, nothing is applied.
            List<int> magicBuff = new List<int>();
            for (int i = 0; i < skillId.Count; i++)
            {
                T_base_buff_Template buffTemp = XMLManager.GetbuffDSTplt(skillId[i]);
                if (buffTemp.buff_type == 2)
                {
                    magicBuff.Add(skillId[i]);
                }
            }

            // The caller's list is often the template's own goal_buff list, so the ids are removed
            // from a copy to keep the template intact.
            if (magicBuff.Count > 0)
            {
                List<int> copyId = new List<int>();
                for (int i = 0; i < skillId.Count; i++)
                {
                    copyId.Add(skillId[i]);
                }
                skillId = copyId;
                for (int i = 0; i < magicBuff.Count; i++)
                {
                    skillId.Remove(magicBuff[i]);
                }
            }

            // If immunity removed every id, the method ends without creating effects.
            if (skillId.Count == 0)
            {
                return;
            }
            magicBuff.Clear();
        }
        targetStatus = null;

        GameObject buffObj;
        int count = skillId.Count;
        string effectName = null;
        string prevEffectName = null;
        // This object's attribute lists are refilled with the rows of the buffs applied in this
        // call, replacing whatever CheckBuff collected.
        m_attackAttribute.Clear();
        m_attributeNum.Clear();

        for (int i = 0; i < count; i++)
        {
            // Per-buff lists handed to SetSkillBuffInfo. The buff object copies them, so they can
            // be cleared afterwards.
            List<float> attributeNum = new List<float>();
            // Starting value only; each valid effect row overwrites it.
            AttackAttributeType attType = AttackAttributeType.apDefCutHurtPer;
            List<AttackAttributeType> attTypes = new List<AttackAttributeType>();
            // temp is reused per buff and is left holding the last buff template processed.
            temp = XMLManager.GetbuffDSTplt(skillId[i]);

            // A release_effect of "0" means no visual is configured; the else branches below
            // choose a fallback.
            if (temp.release_effect != "0")
            {
                effectName = temp.release_effect;
                // This configured name asks for a per-buff effect named after the buff id; the
                // lookup is tried a second time if the first returns null.
                if (temp.release_effect == "FX_Buff_null")
                {
                    effectName = "FX_buff_" + temp.id;
                    buffObj = PoolManager.instrance.GetResource(effectName, mBuffParent, 0);
                    if (null == buffObj)
                    {
                        buffObj = PoolManager.instrance.GetResource(effectName, mBuffParent, 0);
                        buffObj.name = "FX_buff_" + temp.id;
                    }
                } else if (target.layer == LayerMask.NameToLayer("Army"))
                {
                    // Units on the Army layer always get the FX_buff_null effect instead of the
                    // configured visual.
                    effectName = "FX_buff_null";
                    buffObj = PoolManager.instrance.GetResource(effectName, mBuffParent, 0);
                } else
                {
                    buffObj = PoolManager.instrance.GetResource(effectName, mBuffParent, 0);
                    // When the configured visual is missing, the first buff falls back to the
                    // placeholder and later ones reuse the previous buff's effect name.
                    // prevEffectName holds the effect name used by the buff before this one.
                    if (buffObj == null)
                    {
                        effectName = "FX_buff_null";
                        if (i == 0)
                        {
                            buffObj = PoolManager.instrance.GetResource(effectName, mBuffParent, 0);
                        } else
                        {
                            buffObj = PoolManager.instrance.GetResource(prevEffectName, mBuffParent, 0);
                        }
                    }
                }
            } else if (target.layer == LayerMask.NameToLayer("Army"))
            {
                // Army units get the FX_buff_null effect when no visual is configured.
                effectName = "FX_buff_null";
                buffObj = PoolManager.instrance.GetResource(effectName, mBuffParent, 0);
            } else
            {
                // Other units get an effect named after the buff id.
                effectName = "FX_buff_" + temp.id;
                buffObj = PoolManager.instrance.GetResource(effectName, mBuffParent, 0);
                buffObj.name = "FX_buff_" + temp.id;
            }

            // Remembered so that the next buff in the list can reuse this effect name if its own
            // visual is missing.
            prevEffectName = effectName;
            float value;
            // Every buff effect carries an AttackTarget; its m_buffPP decides where it is attached
            // on the target.
            AttackTarget buffTarget = buffObj.GetComponent<AttackTarget>();
            Controller targetControl = target.GetComponent<Controller>();

            //添加在头顶
            if (buffTarget.m_buffPP == BuffPosition.HeadTop)
            {
                // Head-top buffs attach to the target's mBuffPoint. A position other than the
                // three handled here keeps the previous mBuffParent.
                mBuffParent = targetControl.mBuffPoint.transform;
            }
            //添加在胸口
            else if (buffTarget.m_buffPP == BuffPosition.CenterGravity)
            {
                // Chest buffs first detach, then hide the grandchildren under the target's mid
                // point when it holds more than one child, so that only the new buff's visuals
                // show there.
                buffObj.transform.parent = null;
                if (targetControl.mMidPoint.transform.childCount > 1)
                {
                    foreach (Transform childObj in targetControl.mMidPoint.transform)
                    {
                        if (childObj != buffObj)
                        {
                            foreach (Transform grandChild in childObj)
                            {
                                grandChild.gameObject.SetActive(false);
                            }
                        }
                    }
                }
                // The buff then becomes a child of the mid point.
                mBuffParent = targetControl.mMidPoint.transform;
            }
            //添加在脚底
            else if (buffTarget.m_buffPP == BuffPosition.Bottom)
            {
                // Foot buffs attach to the target's root transform.
                mBuffParent = target.transform;
            }

            // Zero local offset and rotation make the buff follow the anchor exactly.
            buffObj.transform.parent = mBuffParent;
            buffObj.transform.localPosition = Vector3.zero;
            buffObj.transform.localEulerAngles = Vector3.zero;

            // Builds the attribute rows of this buff. A type of "0" marks a row with no effect and
            // is skipped.
            for (int j = 0; j < temp.effect.Count; j++)
            {
                if (temp.effect[j][0] != "0")
                {
                    attType = GlobelManager.GetAttributeType(temp.effect[j][0]);

                    // Sheep (transform) rows are skipped on units that are already dead.
                    if (attType == AttackAttributeType.sheep && (targetControl.isDeath || targetControl.status.statusCal.life <= 0))
                    {
                        continue;
                    }

                    // The fixed name lets other code find a revive buff by name, and it is also
                    // the key passed to AddInBuffList below.
                    if (attType == AttackAttributeType.revive)
                    {
                        buffObj.name = "FX_buff_revive";
                    }

                    m_attackAttribute.Add(attType);
                    attTypes.Add(attType);

                    // As in CheckBuff, this checks how many rows the buff has, not how many
                    // columns a row has.
                    if (temp.effect.Count >= 2)
                    {
                        value = float.Parse(temp.effect[j][1], System.Globalization.CultureInfo.InvariantCulture);
                        m_attributeNum.Add(value);
                        attributeNum.Add(value);
                    }
                    else if (temp.effect[j][0] == "0")
                    {
                        m_attributeNum.Add(0);
                        attributeNum.Add(0);
                    }
                    else
                    {
                        m_attributeNum.Add(float.Parse(temp.effect[j][1], System.Globalization.CultureInfo.InvariantCulture));
                        attributeNum.Add(float.Parse(temp.effect[j][1], System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            }

            // Placeholder names are replaced by "FX_buff_" plus the first four digits of the buff
            // id, e.g. id 123456 gives "FX_buff_1234"; the id needs at least four digits.
            if (buffObj.name.Contains("null"))
            {
                string idStr = temp.id.ToString();
                // The final name has to be set before AddInBuffList, because BuffControl removes
                // the entry by the same name later.
                buffObj.name = "FX_buff_" + idStr.Substring(0, 4);
            }

            // Registers the buff on the target, keyed by hurt_type and name, so dispels and expiry
            // can find it.
            targetControl.AddInBuffList(temp.hurt_type, buffObj.name, buffTarget);

            // Special rows are added to the same lists, but their values are parsed as integers.
            for (int j = 0; j < temp.special_effect.Count; j++)
            {
                if (temp.special_effect[j][0] != "0")
                {
                    attType = GlobelManager.GetAttributeType(temp.special_effect[j][0]);
                    // Special-row values must be integer text, or int.Parse throws.
                    value = int.Parse(temp.special_effect[j][1]);
                    m_attackAttribute.Add(attType);
                    m_attributeNum.Add(value);
                    attTypes.Add(attType);
                    attributeNum.Add(value);
                }

                // A largen row spawns a size-change effect for the caster (self), not the target,
                // for the buff's duration.
                if (temp.special_effect[j][0] == "largen")
                {
                    GameObject largenObj = PoolManager.instrance.GetResource("FX_Buff_Largen", null, -1);
                    int largenValue = int.Parse(temp.special_effect[j][1]);
                    // The size factor is the row value in thousandths: 1500 gives 1.5.
                    largenObj.GetComponent<ModelChangeSize>().SetInfo(self, temp.duration, largenValue * 1f * 0.001f);
                    largenObj = null;
                }
            }

            // The duration starts from the template value and may be shortened below.
            float duration = temp.duration;
            //控制类BUFF受抗性影响
            if (temp.hurt_type == 1)
            {
                // Control buffs (hurt_type 1) are shortened by the target's control resistance: a
                // duration of 4 with resistance 0.25 lasts 3 seconds.
                duration *= 1f - targetControl.status.statusCal.resistControl;
            }

            // Passes holder, duration, attributes and buff id to the buff object, whose
            // BuffControl then applies them.
            buffTarget.SetSkillBuffInfo(target, duration, attTypes, attributeNum, skillId[i]);
            buffTarget = null;
            // Clearing is fine here because SetSkillBuffInfo copied the values.
            attributeNum.Clear();
            attTypes.Clear();
        }
    }

    #endregion

    /// <summary>
    /// 回收特效
    /// </summary>
    void Recycle()
    {
        // Projectiles show their hit effect on the target just before returning to the pool; index
        // 0 means no hit effect.
        if (index != 0 && index < mSaveInfo.effectObj.Length)
        {
            CreateHurtEffect(mSaveInfo.effectObj[index].name, mTarget);
        }

        if (null != PoolManager.instrance)
        {
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    /// <summary>
    /// Creates the hurt effect.
    /// </summary>
    /// <param name="effectName">Effect name.特效名称.</param>
    /// <param name="mTarget">M target.目标</param>
    void CreateHurtEffect(string effectName, GameObject mTarget)
    {
        // No hit effects are spawned outside the During state.
        if (BattleManager.instrance.state != BattleState.During)
        {
            return;
        }

        // Inactive or missing targets get no effect. The parameter hides the mTarget field inside
        // this method.
        if (mTarget && mTarget.activeSelf)
        {
            Controller targetControl = mTarget.GetComponent<Controller>();

            // Effect names missing from the pool fall back to the generic hit effect.
            effectObj = PoolManager.instrance.GetResource(effectName, null, 0);
            //特殊处理(处理被击中特效为空的情况)
            if (effectObj == null)
            {
                effectObj = PoolManager.instrance.GetResource("Fx_jizhong", null, 0);
            }

            // Wall-type targets whose name contains YanShiZhiQiang have no attack point, so the
            // effect sits on their root.
            if (mTarget.name.Contains("YanShiZhiQiang"))
            {
                if (mTarget.activeSelf)
                {
                    effectObj.transform.parent = mTarget.transform;
                }
            }
            else if (targetControl.status.statusCal.isSheep)
            {
                // Transformed (sheep) units carry the effect on their root transform.
                effectObj.transform.parent = mTarget.transform;
            } else if (effectObj.gameObject.name == "FX_LiaoShang_SJ" || effectObj.gameObject.name == "FX_ShengYuZhiGuang_SJ")
            {
                // These two named effects are attached to the controller's own transform.
                effectObj.transform.parent = mTarget.GetComponent<Controller>().transform;

            } else {
                //爆炸的特效单独控制
                HideEffectObj hide = effectObj.GetComponent<HideEffectObj>();

                // A HideEffectObj component chooses the anchor: the attack point for chest
                // placement, the root for foot placement. Any other placement leaves the effect's
                // parent unchanged.
                if (null != hide)
                {
                    if (hide.m_AttackPP == BuffPosition.CenterGravity)
                    {
                        effectObj.transform.parent = targetControl.mAttackPoint.transform;
                    }
                    else if (hide.m_AttackPP == BuffPosition.Bottom)
                    {
                        effectObj.transform.parent = targetControl.transform;
                    }

                } else {
                    // Effects without placement data go to the target's attack point.
                    effectObj.transform.parent = targetControl.mAttackPoint.transform;
                }

                hide = null;
            }

            // Centres the effect on its anchor and turns it 180 degrees around the vertical axis
            // relative to the anchor.
            effectObj.transform.localPosition = Vector3.zero;
            effectObj.transform.localEulerAngles = new Vector3(0, 180, 0);


            // Effects with a CreateHyalinize component are told which unit they belong to.
            CreateHyalinize createEffect = effectObj.GetComponent<CreateHyalinize>();

            if (null != createEffect)
            {
                createEffect.SetInitData(mTarget);
            }
        }
    }

    /// <summary>
    /// Lines the attack effect.杰伦飓风使用
    /// </summary>
    public void LineAttackEffect()
    {
        // Shows the hit effect on the current target on demand, using the same index rule as
        // Recycle.
        if (index != 0 && index < mSaveInfo.effectObj.Length)
        {
            CreateHurtEffect(mSaveInfo.effectObj[index].name, mTarget);
        }
    }

    /// <summary>
    /// 实时战斗中按服务器数据处理伤害
    /// </summary>
    /// <param name="listTarget">List target.</param>
    void GetLadderDamager(List<GameObject> listTarget)
    {
        // Server-computed attack results for the current hit are read from the caster's
        // Controller.
        SyncAttack attMsg = self.GetComponent<Controller>().attMsg;

        for (int i = 0, count = attMsg.defList.Count; i < count; i++)
        {
            // Each defender id in the server message is matched to a unit of the passed list; ids
            // not found in the list are skipped.
            Controller defControl = BattleManager.instrance.getBattleObj(listTarget, attMsg.defList[i].defId);

            // A matched defender gets the hit effect, the server outcome and the target buffs.
            if (null != defControl && listTarget.Count > 0)
            {
                if (index != 0 && index < mSaveInfo.effectObj.Length)
                {
                    CreateHurtEffect(mSaveInfo.effectObj[index].name, defControl.gameObject);
                }

                AttackDescript descript = AttackDescript.none;

                // Only the first status code is used, and only the codes listed below change the
                // description; any other code shows as none.
                if (attMsg.defList[i].status.Count > 0)
                {
                    switch ((AttackDescript)attMsg.defList[i].status[0])
                    {
                        case AttackDescript.immunity_magic:
                            descript = AttackDescript.immunity_magic;
                            break;
                        case AttackDescript.god:
                            descript = AttackDescript.god;
                            break;
                        case AttackDescript.parry:
                            descript = AttackDescript.parry;
                            break;
                        case AttackDescript.not_hit:
                            descript = AttackDescript.not_hit;
                            break;
                        case AttackDescript.dodge:
                            descript = AttackDescript.dodge;
                            break;
                        case AttackDescript.critical:
                            descript = AttackDescript.critical;
                            break;
                    }
                }

                // Effects whose name contains FX_BaoFengXue_02 skip the damage call and only apply
                // buffs.
                if (!name.Contains("FX_BaoFengXue_02"))
                {
                    defControl.GetLadderDamage(self, 0, descript);
                }

                // Target buffs are never applied to the caster here.
                if (null != defControl.gameObject && defControl.gameObject != self && buffOtherId.Count > 0 && buffOtherId[0] != 0)
                {
                    CreateBuff(defControl.gameObject, buffOtherId);
                }
            }
            defControl = null;
        }
        attMsg = null;
    }


    /// <summary>
    /// 远程目标
    /// </summary>
    void FollowAttack()
    {
        // A homing projectile: while the target lives it steers toward the target's attack point,
        // and on arrival it applies buffs and damage, then recycles.
        if (mTarget && mTarget.activeSelf)
        {
            if (mTargetControl != null)
            {
                if (mTargetControl.isDeath == false)
                {
                    // The aim point is refreshed each frame, so a moving target is followed.
                    m_aimPos = mTargetControl.mAttackPoint.transform.position;
                } else
                {
                    // A dead target ends the projectile without damage.
                    PoolManager.instrance.RecycleResource(this.gameObject);
                    return;
                }
            }
            else if(mTarget.activeSelf)
            {
                // Targets without a Controller are aimed at their root position.
                m_aimPos = mTarget.transform.position;
            }

            // 0.3 units is the hit radius; anything farther keeps flying.
            if (Vector3.Distance(transform.position, m_aimPos) > 0.3f)
            {
                transform.LookAt(m_aimPos);
                // Moves along its own forward axis at the skill's speed, e.g. speed 20 covers 0.4
                // units in a 0.02 s frame.
                transform.Translate(Vector3.forward * Time.deltaTime * m_skill.speed);
                lineEff = transform.gameObject.GetComponent<DoubleLineEffect>();
                if (null != lineEff && mTarget != self)
                {
                    lineEff.SetPosition(transform.localPosition);

                }
            }
            else
            {
                // Speed is stored on the shared skill object, so this resets it for the skill's
                // later projectiles.
                m_skill.speed = 20;//统一恢复原来的速度
                //处理数值计算
                if (m_skillId != 0)
                {
                    // Caster buffs are applied on impact.
                    buffId = detailtemp.mybuff;

                    if (buffId!= null && buffId.Count > 0 && buffId[0] != 0)
                    {
                        CreateBuff(self, buffId);
                    }

                    buffOtherId = detailtemp.goal_buff;

                    if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                    {
                        CreateBuff(mTarget, buffOtherId);
                    }


                    // m_noHurt is set by CheckBuff for no-damage skills.
                    if (!m_noHurt)
                    {
                        GetDamage(mTarget,self);
                    }

                    // Push-back runs only if the target is still active after the damage.
                    if (m_pushBack && mTarget.activeSelf)
                    {
                        DoPushBack(mTarget,0);
                    }
                }
                // Targets named Otc_ carry an AttackTarget, and the caster's attack value is
                // applied to them as wall damage.
                if(mTarget.name.Contains("Otc_"))
                {
                    mTarget.GetComponent<AttackTarget>().GetDamage(self.GetComponent<Controller>());
                }
                // Plain attacks (id 0) take this damage path, since the block above handles only
                // skills.
                if(m_skillId == 0)
                {
                    GetDamage(mTarget,self);
                }
                // Recycle also shows the hit effect when index is not 0.
                Recycle();
            }
        } else
        {
            // A missing or inactive target removes the projectile without effect.
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    #region 近战目标
    void LineAttackControl(bool lineNearFlag,List<GameObject> listTarget)
    {
        // Line effects move forward every frame in every mode.
        transform.Translate(Vector3.forward * Time.deltaTime * m_skill.speed);
        //pve副本，直接对玩家造成伤害
        if (GameManager.instrance.BothPveCopter() || GameManager.instrance.BothPvpMine())
        {
            // Near lines end after travelling the skill's range: speed 20 and range 10 recycle
            // after about 0.5 s. Far lines are not recycled by this branch.
            if (lineNearFlag)
            {
                // Accumulates the distance moved this use.
                recordMoveDistance = recordMoveDistance + Time.deltaTime * m_skill.speed;
                // The total is reset after recycling so the pooled object starts from 0 next time.
                if (recordMoveDistance >= m_skill.range)
                {
                    PoolManager.instrance.RecycleResource(this.gameObject);
                    recordMoveDistance = 0.0f;
                }
            }
        }
        else if(GameManager.instrance.TypeRealTimeBattle())
        {
            // In real-time battles the line fires on its triggers and uses buffTime as its
            // lifetime.
            m_playTime += Time.deltaTime;
            // Each trigger applies the server's results for the current hit.
            if (m_triggerIndex < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]))
            {
                GetLadderDamager(listTarget);
                m_triggerIndex++;
            }

            if (m_playTime > buffTime)
            {
                m_playTime = 0;
                PoolManager.instrance.RecycleResource(this.gameObject);
            }
        }
    }

    #endregion

    #region 自身近战
    /// <summary>
    /// Closes the self attack.
    /// </summary>
    void CloseSelfAttack()
    {
        // Effect attached to a unit: each trigger applies the skill's buffs and a hit effect, and
        // the object recycles after buffTime.
        m_playTime += Time.deltaTime;
        // The index advances first, before the buffs are applied.
        if (m_triggerIndex < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]))
        {
            m_triggerIndex++;
            if(m_skillId == 0)
            {
                Debug.Log(m_skillId);
            }
            // These reads need detailtemp, which CheckBuff loads only for positive skill ids.
            buffId = detailtemp.mybuff;
            buffOtherId = detailtemp.goal_buff;

            if (buffId!= null && buffId.Count > 0 && buffId[0] != 0)
            {
                CreateBuff(self, buffId);
            }

            if (null != buffOtherId && buffOtherId.Count > 0 && buffOtherId[0] != 0)
            {
                // Target buffs are applied only under local AI or in real-time battles.
                if (GameManager.instrance.AIRun() || GameManager.instrance.TypeRealTimeBattle())
                {
                    // A range of -1 means the whole team: the buffs go to the caster's own side
                    // list, in list order.
                    if (m_skill.range == -1)
                    {
                        int count;
                        // A "Player" caster buffs the heros list, any other caster the enemys
                        // list.
                        if (self.CompareTag("Player"))
                        {
                            count = BattleManager.instrance.heros.Count;
                            // injuredNum caps how many units are buffed, with -1 meaning no cap: 5
                            // heroes with injuredNum 3 buff the first 3.
                            if (this.m_skill.injuredNum != -1 && count > this.m_skill.injuredNum)
                            {
                                count = this.m_skill.injuredNum;
                            }
                            for (int i = 0; i < count; i++)
                            {
                                CreateBuff(BattleManager.instrance.heros[i], buffOtherId);
                            }
                        } else
                        {
                            count = BattleManager.instrance.enemys.Count;
                            if (this.m_skill.injuredNum != -1 && count > this.m_skill.injuredNum)
                            {
                                count = this.m_skill.injuredNum;
                            }
                            for (int i = 0; i < count; i++)
                            {
                                CreateBuff(BattleManager.instrance.enemys[i], buffOtherId);
                            }

                        }

                    } else
                    {
                        // For other ranges the buffs go to the current target and the caster's own
                        // buffs to the caster.
                        if (buffOtherId.Count > 0 && buffOtherId[0] != 0 && mTarget != null)
                        {
                            CreateBuff(mTarget, buffOtherId);
                        }

                        if (buffId.Count > 0 && buffId[0] != 0)
                        {
                            CreateBuff(self, buffId);
                        }

                    }
                }
            }

            // The hit effect appears on the target at each trigger.
            if (index < mSaveInfo.effectObj.Length)
            {
                CreateHurtEffect(mSaveInfo.effectObj[index].name, mTarget);
            }
        }

        // On expiry, chest effects hide every grandchild under the target's mid point before
        // recycling; this effect's own children are included while it is still parented there.
        if (m_playTime > buffTime)
        {
            m_playTime = 0;
            if (mAttackSytle == AttackStyle.CloseSelf && mTarget != null)
            {
                // Only chest-placed effects have siblings to hide.
                if (m_buffPP == BuffPosition.CenterGravity)
                {
                    Controller con = mTarget.GetComponent<Controller>();

                    if (con.mMidPoint.transform.childCount > 1)
                    {
                        // Runs only when the mid point holds more than one child.
                        foreach (Transform obj in con.mMidPoint.transform)
                        {
                            if (obj != null)
                            {
                                foreach (Transform child in obj)
                                {
                                    if(child != null)
                                    {
                                        child.gameObject.SetActive(false);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Recycles after the cleanup.
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    #endregion

    #region 他人近战
    /// <summary>
    /// Closes the attack.
    /// </summary>
    void CloseAttack()
    {
        // The timeline stops while the caster is moving for a skill, so triggers and expiry wait
        // until it stops.
        if (!this.self.GetComponent<Controller>().isSkillMove)
        {
            m_playTime += Time.deltaTime;

            // Effects with an empty trigger list never fire and only expire.
            if (triggerTime.Count > 0)
            {
                if ((m_triggerIndex) < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]))
                {

                    // The buff lists are reloaded from the template at each trigger.
                    if (m_skillId != 0)
                    {
                        buffId = XMLManager.GetSkilldetailedDSTplt(m_skillId).mybuff;
                        buffOtherId = XMLManager.GetSkilldetailedDSTplt(m_skillId).goal_buff;
                    }
                    // Without a target the index does not advance, so the same trigger stays
                    // pending until expiry.
                    if (mTarget)
                    {
                        //特殊处理
                        m_triggerIndex++;
                        // Wall-type targets take wall damage from the caster's attack value.
                        if (mTarget.name.Contains("YanShiZhiQiang"))
                        {

                            if (mTarget.activeSelf)
                            {
                                mTarget.GetComponent<AttackTarget>().GetDamage(self.GetComponent<Controller>());
                            }
                        }else if(m_skillId != 0  && XMLManager.GetSkillCommonDSTplt((int)(m_skillId*0.01f)).hurt_type == 1 || m_skillId == 0)
                        {

                            // Hostile skills (hurt_type 1) and plain attacks deal damage through
                            // the target's Controller. This call does not check m_noHurt.
                            mTarget.GetComponent<Controller>().GetDamage(self, this.gameObject, m_skillId);
                        }


                        // Skill buffs are applied only for real skills.
                        if (m_skillId != 0)
                        {
                            if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                            {
                                CreateBuff(mTarget, buffOtherId);
                            }

                            if (buffId.Count > 0 && buffId[0] != 0)
                            {
                                CreateBuff(self, buffId);
                            }
                        }

                        // The hit effect is drawn on the target after the damage.
                        if (index < mSaveInfo.effectObj.Length)
                        {
                            CreateHurtEffect(mSaveInfo.effectObj[index].name, mTarget);
                        }

                        // Push-back needs the target to still be active.
                        if (m_pushBack && mTarget.activeSelf)
                        {
                            DoPushBack(mTarget,0);
                        }
                    }

                }
            }
        }
        // Recycles once the lifetime has passed.
        if (m_playTime > buffTime)
        {
            m_playTime = 0;
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }
    #endregion

    /// <summary>
    /// Sectors the attack.
    /// </summary>
    /// <param name="listTarget">List target.</param>
    /// <param name="target">Target.以那个为中心，就是buff主体</param>
    void SectorAttack(List<GameObject> listTarget,GameObject target)
    {


        // Cone attack: at each trigger, living units in range of the caster and within half the
        // cone angle of its facing are hit.
        m_playTime += Time.deltaTime;

        // Triggers advance only for real skills, so plain attacks just wait for expiry.
        if (m_triggerIndex < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]))
        {
            if (0 < m_skillId)
            {
                // Count taken once; the list is not modified inside the loop.
                int targetCount = listTarget.Count;
                // Counts units examined against injuredNum.
                int mark = 0;

                buffId = detailtemp.mybuff;
                buffOtherId = detailtemp.goal_buff;


                if (buffId!= null && buffId.Count > 0 && buffId[0] != 0)
                {
                    CreateBuff(self, buffId);
                }

                //创建查看在扇形内的目标
                if (GameManager.instrance.AIRun())
                {
                    for (int i = 0; i < targetCount; i++)
                    {
                        // The range is measured from the caster, not from the centre unit.
                        if (Vector3.Distance(self.transform.position, listTarget[i].transform.position) < m_skill.range)
                        {
                            Controller control = listTarget[i].GetComponent<Controller>();
                            if (control.status.statusCal.life > 0 && !control.isDeath)
                            {
                                // mark goes up for every living unit in range that gets this far,
                                // inside the cone or not, so injuredNum caps how many units are
                                // examined.
                                if (mark < m_skill.injuredNum)
                                {
                                    Vector3 formVect = listTarget[i].transform.position - self.transform.position;
                                    // Vector3.Angle returns 0 to 180 degrees, so only the first
                                    // half of the test matters: angle 90 accepts units within 45
                                    // degrees of the caster's forward.
                                    float angle_to_target = Vector3.Angle(formVect, self.transform.forward);
                                    // The centre unit passed in is accepted regardless of its
                                    // angle.
                                    if (angle_to_target < angle * 0.5f && angle_to_target > -(angle * 0.5f) || listTarget[i] == target)
                                    {

                                        //伤害值计算
                                        if ((bool)listTarget[i])
                                        {
                                            if (m_TempSkillcom.hurt_type == 1)
                                            {
                                                //处理动画
                                                if (index < mSaveInfo.effectObj.Length)
                                                {
                                                    CreateHurtEffect(mSaveInfo.effectObj[index].name, listTarget[i]);
                                                }

                                                GetDamage(listTarget[i],self);
                                            }
                                        }

                                        // Target buffs are applied to every accepted unit except
                                        // the caster.
                                        if (listTarget[i] != self)
                                        {
                                            if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                            {
                                                CreateBuff(listTarget[i], buffOtherId);
                                            }

                                        }

                                    }

                                    // See the note on mark above.
                                    mark++;
                                }
                            }
                        }
                    }
                } else if (GameManager.instrance.TypeRealTimeBattle())
                {
                    // Real-time battles use the server's list of hit units.
                    GetLadderDamager(listTarget);
                }

                // The index advances once per trigger.
                m_triggerIndex++;
            }
        }
        if (m_playTime > buffTime)
        {
            m_playTime = 0;
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    #region 击飞玩法处理
    /// <summary>
    /// 击飞玩法处理(自身为中心)(兰兰技能效果)
    /// </summary>
    /// <param name="listTarget">List target.</param>
    void RoundAttackControl(List<GameObject> listTarget)
    {
        // Flies to the target, then hits units around the target at each trigger, and chains
        // visual lightning between the units it hit.
        if (mTargetControl == null)
        {
            if (mTarget.activeSelf)
            {
                m_aimPos = mTarget.transform.position;
            }
        } else if (mTargetControl.isDeath == false)
        {
            // A living target is aimed at through its attack point.
            m_aimPos = mTargetControl.mAttackPoint.transform.position;
        } else
        {
            // A dead target ends the effect.
            PoolManager.instrance.RecycleResource(this.gameObject);
            return;
        }

        // The line effect, if present, follows the projectile and marks chain visuals.
        lineEff = transform.gameObject.GetComponent<DoubleLineEffect>();

        // Farther than the 0.3 hit radius, the projectile keeps flying.
        if (Vector3.Distance(transform.position, m_aimPos) > 0.3f)
        {
            if (null != lineEff && mTarget != self)
            {
                lineEff.SetPosition(transform.localPosition);
            }

            transform.LookAt(m_aimPos);
            transform.Translate(Vector3.forward * Time.deltaTime * m_skill.speed);
        } else
        {
            m_playTime += Time.deltaTime;
            // Fires while m_triggerIndex is below the count, and m_triggerIndex goes up by 2 after
            // each fire. With an empty list a single 0 entry is added, so the first fire sets the
            // index to 2 and ends the firing.
            if (m_triggerIndex < triggerTime.Count || triggerTime.Count == 0)
            {
                //为了兼容旧的设计
                if(triggerTime.Count == 0)
                {
                    triggerTime.Clear();
                    triggerTime.Add(0.0f);
                }
                if ((m_playTime > triggerTime[m_triggerIndex]))
                {
                    // Units are counted against injuredNum.
                    int mark = 0;
                    int targetCount = listTarget.Count;
                    // Only goal_buff is reloaded here; caster buffs use the buffId that CheckBuff
                    // left.
                    buffOtherId = detailtemp.goal_buff;

                    // Caster buffs are applied once per trigger.
                    if (buffId!= null && buffId.Count > 0 && buffId[0] != 0)
                    {
                        CreateBuff(self, buffId);
                    }
                    // Units hit in this trigger, in list order, for drawing the chain.
                    List<GameObject> lastPoint = new List<GameObject>();
                    for (int i = 0; i < targetCount; i++)
                    {
                        // Dead units are skipped and do not count toward injuredNum.
                        if (mark < m_skill.injuredNum && !listTarget[i].GetComponent<Controller>().isDeath)
                        {
                            // The range is measured around the target the projectile reached.
                            if (Vector3.Distance(mTarget.transform.position, listTarget[i].transform.position) < m_skill.range)
                            {
                                if (index < mSaveInfo.effectObj.Length && (m_TempSkillcom.hurt_type == 1) && null != listTarget[i])
                                {
                                    CreateHurtEffect(mSaveInfo.effectObj[index].name, listTarget[i]);
                                }

                                if (m_TempSkillcom.hurt_type == 1 && !m_noHurt)
                                {
                                    GetDamage(listTarget[i],self);
                                }


                                if ((bool)listTarget[i])
                                {

                                    if (null != buffOtherId && buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                    {
                                        CreateBuff(listTarget[i], buffOtherId);
                                    }

                                    // Units other than the main target also receive the skill's
                                    // remainHp rows.
                                    if (listTarget[i] != mTarget)
                                    {
                                        DoSkillEffects(m_skillId, listTarget[i]);
                                    }
                                }
                                // Hit units are listed for the chain only when a line effect
                                // exists.
                                if (null != lineEff)
                                {
                                    lastPoint.Add(listTarget[i]);
                                }

                                mark++;
                            } else
                            {

                                // For each unit out of range, the main target receives the target
                                // buffs. With injuredNum 1 it also gets the hit effect and damage,
                                // so single-target casts still land on it.
                                if (null != mTarget)
                                {
                                    if (null != buffOtherId && buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                    {
                                        CreateBuff(mTarget, buffOtherId);
                                    }

                                    // That damage is dealt once for every out-of-range unit in the
                                    // list.
                                    if (m_skill.injuredNum == 1 && (index < mSaveInfo.effectObj.Length) && (m_TempSkillcom.hurt_type == 1) && null != mTarget)
                                    {
                                        CreateHurtEffect(mSaveInfo.effectObj[index].name, mTarget);
                                        GetDamage(mTarget,self);

                                    }
                                }
                            }
                        }
                    }

                    //处理动画效果(闪电链)
                    targetCount = lastPoint.Count;
                    // Chain visuals need at least two hit units: A, B, C draw A to B and B to C.
                    if (null != lineEff && targetCount > 1)
                    {
                        for (int i = 0; i < targetCount - 1; i++)
                        {
                            if (null != lastPoint[i] && null != lastPoint[i + 1])
                            {
                                // Each segment uses the hit-effect prefab of this attack.
                                GameObject obj = PoolManager.instrance.GetResource(mSaveInfo.effectObj[index].name);
                                if (null != obj.GetComponent<LightningEffect>())
                                {
                                    obj.GetComponent<LightningEffect>().SetInitData(lastPoint[i].GetComponent<Controller>(), lastPoint[i + 1].GetComponent<Controller>());
                                    obj = null;
                                }
                            }
                        }
                    }

                    // Releases the references before dropping the list.
                    for (int i = 0; i < targetCount; i++)
                    {
                        lastPoint[i] = null;
                    }
                    lastPoint.Clear();
                    lastPoint = null;

                    m_triggerIndex = m_triggerIndex + 2;
                }
            }

            // Recycles once the lifetime is reached (>= here); the index is reset for reuse.
            if (m_playTime >= buffTime)
            {
                m_triggerIndex = 0;
                PoolManager.instrance.RecycleResource(this.gameObject);
            }
        }

        // A missing or inactive target ends the effect at any point.
        if(null == mTarget || (null != mTarget && !mTarget.activeSelf))
        {
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    /// <summary>
    /// 击飞玩法处理(自身为中心)(战神技能效果)
    /// </summary>
    /// <param name="listTarget">List target.</param>
    /// <param name="target">Target.</param>
    void RoundAttackSelfControl(List<GameObject> listTarget, GameObject target)
    {

        // Area centred on this object's position or on its caster. Each trigger hits or buffs
        // units in the given list, and m_noHurt is set after the first trigger.
        m_playTime += Time.deltaTime;

        // Triggers wait while the list is empty.
        if (m_triggerIndex < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]) && listTarget.Count != 0)
        {
            if (0 < m_skillId)
            {
                int count = listTarget.Count;
                int mark = 0;
                // buffId comes from CheckBuff or from an earlier setup; null skips the caster
                // buffs.
                if (null != buffId)
                {
                    if (buffId.Count > 0 && buffId[0] != 0 && null != self)
                    {
                        CreateBuff(self, buffId);
                    }
                }

                // Local AI path; in real-time battles the server decides damage, and buffs are
                // applied locally.
                if (GameManager.instrance.AIRun())
                {
                    for (int i = 0; i < count; i++)
                    {
                        // Units in the death state are skipped.
                        Controller controller = listTarget[i].GetComponent<Controller>();
                        // 自动添加加血BUFF
                        if (null != listTarget[i] && (controller.state != RState.death))
                        {
                            // A range of -1 buffs every listed unit without damage or limit.
                            if (m_skill.range == -1)
                            {
                                if (null != listTarget[i])
                                {
                                    if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                    {
                                        CreateBuff(listTarget[i], buffOtherId);
                                    }
                                }

                            } else if (Vector3.Distance(transform.position, listTarget[i].transform.position) < m_skill.range)
                            {
                                // injuredNum -1 means no limit; otherwise at most injuredNum units
                                // in range are hit.
                                if (mark < m_skill.injuredNum || m_skill.injuredNum == -1)
                                {
                                    if (index < mSaveInfo.effectObj.Length && (m_TempSkillcom.hurt_type == 1))
                                    {
                                        CreateHurtEffect(mSaveInfo.effectObj[index].name, listTarget[i]);
                                    }

                                    //加血或减血
                                    if ((m_TempSkillcom.hurt_type == 1) && null != listTarget[i])
                                    {
                                        // GetDamage also checks m_noHurt, so only the first
                                        // trigger of a use deals damage.
                                        GetDamage(listTarget[i],self);
                                    }

                                    if ((bool)listTarget[i])
                                    {
                                        if (buffOtherId.Count > 0 && buffOtherId[0] != 0 && null != listTarget[i])
                                        {
                                            CreateBuff(listTarget[i], buffOtherId);
                                        }

                                        //添加发射自身身上的BUFF
                                        if (m_TempSkillcom.hurt_type == 2 && self.tag == "Enemy")
                                        {
                                            // Friendly areas from enemy casters also apply the
                                            // skill's remainHp rows to the units they reach.
                                            DoSkillEffects(m_skillId, listTarget[i]);
                                        }
                                    }
                                    mark++;

                                    // The list index staggers when each pushed unit resumes moving
                                    // (0.1 + 0.1 * i seconds in the coroutines).
                                    if (m_pushBack)
                                    {
                                        DoPushBack(listTarget[i], i);
                                    }
                                }

                            }
                        }
                    }
                } else if (GameManager.instrance.TypeRealTimeBattle())
                {
                    // The server results are applied first, then the local visuals and buffs for
                    // units in range.
                    GetLadderDamager(listTarget);
                    for (int i = 0; i < count; i++)
                    {


                        Controller controller = listTarget[i].GetComponent<Controller>();

                        // This path also requires the passed centre unit to exist and each unit to
                        // be alive.
                        if (null != target && null != listTarget[i] && controller.status.statusCal.life > 0 && !controller.isDeath)
                        {
                            if (m_skill.range == -1)
                            {
                                if (null != listTarget[i])
                                {
                                    if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                    {
                                        CreateBuff(listTarget[i], buffOtherId);
                                    }
                                }

                            } else if (Vector3.Distance(transform.position, listTarget[i].transform.position) < m_skill.range)
                            {
                                if (mark < m_skill.injuredNum || m_skill.injuredNum == -1)
                                {
                                    if (index < mSaveInfo.effectObj.Length && (m_TempSkillcom.hurt_type == 1))
                                    {
                                        CreateHurtEffect(mSaveInfo.effectObj[index].name, listTarget[i]);
                                    }

                                    //加血或减血
                                    if (!m_noHurt && (m_TempSkillcom.hurt_type == 1) && null != listTarget[i])
                                    {
                                        // Applies damage only before the first trigger has set
                                        // m_noHurt.
                                        GetDamage(listTarget[i],self);

                                    }

                                    if (null != listTarget[i] && buffOtherId.Count > 0 && buffOtherId[0] != 0 && null != listTarget[i])
                                    {
                                        CreateBuff(listTarget[i], buffOtherId);
                                    }



                                    mark++;
                                    if (m_pushBack)
                                    {
                                        DoPushBack(listTarget[i], i);
                                    }
                                }

                            }
                        }
                    }
                }
            }

            // Advances to the next trigger.
            m_triggerIndex++;
            // From now on this use deals no damage; SetInfo clears the flag for the next use.
            m_noHurt = true;
        }

        // Recycles after the lifetime.
        if (m_playTime > buffTime)
        {
            m_playTime = 0;
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    #endregion


    #region 投掷类型的(薇尔莉特标枪效果)
    /// <summary>
    /// Parabolas the attack control.
    /// </summary>
    /// <param name="listTarget">List target.</param>
    void ParabolaAttackControl(List<GameObject> listTarget)
    {
        // Thrown projectile flying in an arc to the target. On arrival it damages units near the
        // target and applies the buffs.
        float getDistance = Vector3.Distance(transform.position, mTarget.transform.position);
        if (getDistance > 0.3f)
        {
            // The starting distance is recorded once per flight and is the reference for the arc
            // height.
            if(parabolaFlag)
            {
                distanceToTarget = Vector3.Distance(transform.position, mTarget.transform.position);
                parabolaFlag = false;
            }
            Vector3 pos = mTarget.transform.position;


            transform.LookAt(pos);

            // rate runs from 1 at launch toward 0 at the target: start 10 and now 5 gives 0.5.
            float rate = Mathf.Min(1.0f, Vector3.Distance(transform.position, pos) / distanceToTarget);

            // Pitch in degrees: rate 0.5 gives 22.5 degrees up, and 0 at the target.
            float buttomLinear = rate * 45.0f;
            // A negative X rotation tilts the forward axis upward; the clamp keeps the pitch
            // within 42 degrees.
            transform.rotation = transform.rotation * Quaternion.Euler(Mathf.Clamp(-buttomLinear, -42, 42), 0, 0);
            // The step never passes the target: at 20 units/s and 0.02 s it moves 0.4, or less if
            // closer.
            transform.Translate(Vector3.forward * Mathf.Min(20.0f * Time.deltaTime, getDistance));
        } else
        {
            // Buff lists are reloaded only for real skills.
            if (m_skillId != 0)
            {
                buffId = detailtemp.mybuff;
                buffOtherId = detailtemp.goal_buff;
            }

            // Local AI applies the hits; real-time battles use the server list.
            if (GameManager.instrance.AIRun())
            {
                if (mTarget)
                {
                    int mark = 0;
                    for (int i = 0; i < listTarget.Count; i++)
                    {
                        // Units within the skill range of the target are hit, up to injuredNum of
                        // them.
                        if (Vector3.Distance(mTarget.transform.position, listTarget[i].transform.position) < m_skill.range)
                        {
                            //判定人数
                            if (mark < m_skill.injuredNum)
                            {
                                //处理动画
                                if (index < mSaveInfo.effectObj.Length)
                                {
                                    CreateHurtEffect(mSaveInfo.effectObj[index].name, listTarget[i]);
                                }

                                GetDamage(listTarget[i],self);

                                mark++;
                            }
                        }
                    }
                    // Buffs are applied only when the target is not the caster.
                    if (mTarget != self && m_skillId != 0)
                    {
                        if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                        {
                            CreateBuff(mTarget, buffOtherId);
                        }
                        if (buffId.Count > 0 && buffId[0] != 0)
                        {
                            CreateBuff(self, buffId);
                        }
                    }
                }
            } else if (GameManager.instrance.TypeRealTimeBattle())
            {
                // Server-driven hit results.
                GetLadderDamager(listTarget);
            }

            // Reset for the next flight of this pooled object.
            parabolaFlag = true;
            Recycle();
        }
    }

    #endregion

    /// <summary>
    /// 处理矩形攻击特效
    /// </summary>
    /// <param name="listTarget">List target.</param>
    void RectangleAttackControl(List<GameObject> listTarget)
    {
        // Rectangle in front of the caster: each trigger damages up to injuredNum units found
        // inside it.
        m_playTime += Time.deltaTime;
        // Triggers wait while the list is empty.
        if (m_triggerIndex < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]) && listTarget.Count != 0)
        {
            List<GameObject> objList = new List<GameObject>();
            //计算目标是否在矩形的有效位置
            if (self.CompareTag("Player"))
            {
                // The unit list is chosen by the caster's tag again here; the passed list is used
                // only on the real-time path.
                BattleDataManager.JudgeInRectInPVE(self.transform, m_skill.range, BattleManager.instrance.enemys, ref objList);
            }
            else
            {
                BattleDataManager.JudgeInRectInPVE(self.transform, m_skill.range, BattleManager.instrance.heros, ref objList);
            }
            // Caps the hits: 5 units found with injuredNum 3 hits the first 3 in objList order.
            int currentIndex = objList.Count;

            if (currentIndex > m_skill.injuredNum)
            {
                currentIndex = m_skill.injuredNum;
            }

            buffId = detailtemp.mybuff;
            buffOtherId = detailtemp.goal_buff;

            if (null != buffId)
            {
                if (buffId.Count > 0 && buffId[0] != 0)
                {
                    CreateBuff(self, buffId);
                }
            }

            if (GameManager.instrance.AIRun())
            {
                //以此为起点，处理人数判定
                for (int i = 0; i < currentIndex; i++)
                {
                    // Local damage; GetDamage does nothing once m_noHurt is set.
                    GetDamage(objList[i],self);
                    if (null != buffOtherId && buffOtherId.Count > 0 && buffOtherId[0] != 0)
                    {
                        CreateBuff(objList[i], buffOtherId);
                    }
                }
            } else if (GameManager.instrance.TypeRealTimeBattle())
            {
                // Real-time battles use the server results.
                GetLadderDamager(listTarget);
            }

            for (int i = 0; i < objList.Count; i++)
            {
                objList[i] = null;
            }
            objList.Clear();
            objList = null;

            // Advances to the next trigger.
            m_triggerIndex++;
        }
        if (m_playTime > buffTime)
        {
            m_playTime = 0;
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    /// <summary>
    /// Buffs the control.
    /// </summary>
    void BuffControl()
    {
        // Buff object lifecycle: it applies its attributes to the holder (self), runs periodic HP
        // ticks, and on expiry or holder loss undoes them and recycles.
        m_playTime += Time.deltaTime;
        // self is the holder set by SetSkillBuffInfo; it may become null when the holder is gone.
        Controller controller = null != self ? self.GetComponent<Controller>() : null;

        // Runs once per frame until m_triggerIndex reaches the triggerTime count, without waiting
        // for the times in it; with one entry the attributes are applied on the first frame only.
        if (m_triggerIndex < triggerTime.Count)
        {
            for (int i = 0; i < m_attackAttribute.Count; i++)
            {
                // HP rows become a periodic tick instead of a one-time change.
                if (m_attackAttribute[i] == AttackAttributeType.remainHp)
                {
                    m_AttAttributeType = m_attackAttribute[i];

                    m_AttAttributeValue = m_attributeNum[i];

                    // The first tick comes after 0.5 s, then one every second: a 4 s buff ticks at
                    // 0.5, 1.5, 2.5 and 3.5 s.
                    InvokeRepeating("BuffInvoke", 0.5f, 1.0f);

                } else
                {
                    //影响自己数值
                    if (null != self && controller.status.statusCal.life > 0)
                    {
                        // Other attributes are added to the holder once, tagged with the buff id.
                        controller.status.SetOther(m_attackAttribute[i], m_attributeNum[i], AddType.otherSelf, m_skillId);
                    }
                }
            }
            // Advances past this application.
            m_triggerIndex++;
        }
        // Expiry: stop ticking, zero the attributes, remove the buff from the holder's list,
        // restore hidden visuals, and recycle.
        if (m_playTime > buffTime)
        {
            CancelInvoke("BuffInvoke");
            m_playTime = 0;

            //去除加成效果
            for (int i = 0; i < m_attackAttribute.Count; i++)
            {
                // Zeroing is applied only while the holder is alive.
                if (null != self && controller.status.statusCal.life > 0)
                {
                    controller.status.SetOther(m_attackAttribute[i], 0, AddType.otherSelf, 0);
                }
            }

            // Removes the entry using the same hurt_type and name that CreateBuff registered.
            if (null != self)
            {
                controller.RemoveInBuffList(temp.hurt_type, gameObject.name);
            }

            // Chest buffs turn their own children back on, since other chest buffs may have hidden
            // them.
            if (null != GetComponent<AttackTarget>() && GetComponent<AttackTarget>().m_buffPP == BuffPosition.CenterGravity)
            {
                foreach (Transform childObj in transform)
                {
                    if (!childObj.gameObject.activeSelf)
                    {
                        childObj.gameObject.SetActive(true);
                    }

                }
                
            }

            // Returns to the pool.
            PoolManager.instrance.RecycleResource(this.gameObject);
        }

        // If the holder disappeared, the buff restores its children and recycles without touching
        // any stats.
        if (self == null)
        {
            if (null != GetComponent<AttackTarget>() && GetComponent<AttackTarget>().m_buffPP == BuffPosition.CenterGravity)
            {
                
                foreach (Transform childObj in transform)
                {
                    if (!childObj.gameObject.activeSelf)
                    {
                        childObj.gameObject.SetActive(true);
                    }
                    
                }
                
            }

            // Skips recycling when the object was already deactivated this frame.
            if (gameObject.activeSelf)
            {
                PoolManager.instrance.RecycleResource(this.gameObject);
            }
        }
    }

    //不处理的直接回收
    public void RecycleBuff()
    {
        // Immediate removal requested from outside: stops ticks, zeroes the attributes and
        // recycles.
        if (null == gameObject)
        {
            return;
        }
        m_playTime = 0;
        CancelInvoke("BuffInvoke");
        // Every attribute except apRestore is reset to 0 on a living holder.
        for (int i = 0; i < m_attackAttribute.Count; i++)
        {
            // apRestore rows keep their value.
            if (m_attackAttribute[i] != AttackAttributeType.apRestore)
            {
                Controller controller = self.GetComponent<Controller>();
                if (controller.status.statusCal.life > 0)
                {

                    controller.status.SetOther(m_attackAttribute[i], 0, AddType.otherSelf);
                }

            }
        }
        // Removal from the holder's buff list is not done here.
        PoolManager.instrance.RecycleResource(this.gameObject);

    }

    public void RemoveBlackAttackTarget()
    {
        // Resets every recorded object to the Default layer.
        GameManager.instrance.SetLayer(m_FXLayerObjects, LayerMask.NameToLayer("Default"));
    }

    /// <summary>
    /// 技能伤害计算
    /// </summary>
    /// <param name="listTarget">List target.</param>
    /// <param name="destinVect">Destin vect.</param>
    void OutSkillHurtCalculate(List<GameObject> listTarget ,Vector3 destinVect)
    {
        //兼容旧的处理
        if (m_triggerIndex < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]))
        {


            // The check runs before time is added: with a trigger at 0, the first frame sees 0 > 0
            // and waits, and the second frame fires.
            m_triggerIndex++;


            // Only real skills have effect rows.
            if (m_skillId > 0)
            {
                int damNum = 0;
                //borcast data of skill
                detailtemp = XMLManager.GetSkilldetailedDSTplt(m_skillId);

                // Target buffs come from the template reloaded just above.
                buffOtherId = detailtemp.goal_buff;
                //伤害值走客户端计算，数值走服务器发送
                List<List<string>> tempEffect = new List<List<string>>();
                // Works on a copy of the effect-row list; the rows themselves are shared with the
                // template.
                int tempValue = detailtemp.effect.Count;
                for (int tempIndex = 0; tempIndex < tempValue; tempIndex++)
                {
                    tempEffect.Add(detailtemp.effect[tempIndex]);
                }

                // Local AI path; the real-time path follows further down.
                if (GameManager.instrance.AIRun())
                {
                    // Non-initiative skills hit an area: every qualifying unit within find_R of
                    // the given point, up to max_num.
                    if (m_TempSkillcom.is_initiatived != 1)
                    {
                        int targetCount = listTarget.Count;
                        for (int i = 0; i < targetCount; i++)
                        {
                            // The life, death and distance checks below need a Controller on each
                            // unit.
                            Controller control = listTarget[i].GetComponent<Controller>();

                            //m_TempSkillcom.find_R  找周围N个
                            if (control.status.statusCal.life > 0 && !control.isDeath && Vector3.Distance(listTarget[i].transform.position, destinVect) <= m_TempSkillcom.find_R && damNum < m_TempSkillcom.max_num && null != listTarget[i])
                            {
                                for (int tempIndex = 0; tempIndex < tempEffect.Count; tempIndex++)
                                {
                                    //判定剪辑效果
                                    if (tempEffect[tempIndex][0] == "0")
                                    {
                                        break;
                                    }

                                    AttackAttributeType m_tempType = GlobelManager.GetAttributeType(tempEffect[tempIndex][0]);
                                    // Each row is applied through OutSkillAttribut until a "0" row
                                    // ends the list.
                                    OutSkillAttribut(m_tempType, listTarget[i], (int.Parse(tempEffect[tempIndex][1])), m_skillId);
                                }

                                //添加特效
                                string effectStr = m_TempSkillcom.hurt_effect;
                                // The common template's hurt effect is drawn on each hit unit.
                                if (!string.IsNullOrEmpty(effectStr))
                                {
                                    CreateHurtEffect(effectStr, listTarget[i]);
                                }

                                //添加BUFF效果
                                if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                {
                                    CreateBuff(listTarget[i], buffOtherId);
                                }
                                // Counts units hit toward max_num.
                                damNum++;
                            }
                        }
                    } else
                    {

                        // In these modes a missing single target is filled from the battle
                        // manager's choice within the list.
                        if (GameManager.instrance.TypePVP() || GameManager.instrance.TypeMineCapture() || GameManager.instrance.TypeNewLadder() || GameManager.instrance.TypeRelicWarPVP())
                        {
                            if (mTarget == null)
                            {
                                mTarget = BattleManager.instrance.GetOtcTargetPos(listTarget);
                            }
                        }

                        // Initiative skills affect one target, which must not be in the death
                        // state.
                        if (mTarget != null && mTarget.GetComponent<Controller>().state != RState.death)
                        {
                            for (int tempIndex = 0; tempIndex < tempEffect.Count; tempIndex++)
                            {
                                //判定剪辑效果
                                if (tempEffect[tempIndex][0] == "0")
                                {
                                    break;
                                }

                                AttackAttributeType m_tempType = GlobelManager.GetAttributeType(tempEffect[tempIndex][0]);
                                OutSkillAttribut(m_tempType, mTarget, (int.Parse(tempEffect[tempIndex][1])), m_skillId);

                            }

                            string effectStr = m_TempSkillcom.hurt_effect;

                            // This path also skips a hurt effect named "0".
                            if (!string.IsNullOrEmpty(effectStr) && (effectStr != "0"))
                            {
                                CreateHurtEffect(effectStr, mTarget);
                            }

                            if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                            {
                                CreateBuff(mTarget, buffOtherId);
                            }


                        }
                    }
                } else if (GameManager.instrance.TypeRealTimeBattle())
                {
                    // Server results are applied first; local rows then add visible effects
                    // (attack rows do nothing in real-time battles).
                    GetLadderOtcDamager(BattleManager.instrance.allModels, m_skillId);
                    //近战自动计算伤害
                    if (m_TempSkillcom.is_initiatived != 1)
                    {
                        // Area skills repeat the rows and buffs on every qualifying unit.
                        for (int i = 0; i < listTarget.Count; i++)
                        {
                            Controller control = listTarget[i].GetComponent<Controller>();
                            //m_TempSkillcom.find_R  找周围N个
                            if ((control.state != RState.death) && Vector3.Distance(listTarget[i].transform.position, destinVect) <= m_TempSkillcom.find_R && damNum < m_TempSkillcom.max_num && null != listTarget[i])
                            {
                                for (int tempIndex = 0; tempIndex < tempEffect.Count; tempIndex++)
                                {
                                    //判定剪辑效果
                                    if (tempEffect[tempIndex][0] == "0")
                                    {
                                        break;
                                    }

                                    AttackAttributeType m_tempType = GlobelManager.GetAttributeType(tempEffect[tempIndex][0]);

                                    OutSkillAttribut(m_tempType, listTarget[i], (int.Parse(tempEffect[tempIndex][1])), m_skillId);
                                }

                                //添加BUFF效果
                                if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                {
                                    CreateBuff(listTarget[i], buffOtherId);
                                }

                                damNum++;

                            }
                        }
                    } else
                    {
                        //远程：自动查找最近的目标
                        GameObject gameObj = BattleDataManager.FindNearTarget(listTarget, destinVect);

                        // Initiative skills pick the unit nearest to the given point.
                        if (gameObj != null && gameObj.GetComponent<Controller>().state != RState.death)
                        {
                            for (int tempIndex = 0; tempIndex < tempEffect.Count; tempIndex++)
                            {
                                //判定剪辑效果
                                if (tempEffect[tempIndex][0] == "0")
                                {
                                    break;
                                }

                                AttackAttributeType m_tempType = GlobelManager.GetAttributeType(tempEffect[tempIndex][0]);

                                OutSkillAttribut(m_tempType, gameObj, (int.Parse(tempEffect[tempIndex][1])), m_skillId);

                            }

                            if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                            {
                                CreateBuff(gameObj, buffOtherId);
                            }
                        }
                    }

                }

                // Drops the copy; the template's rows are untouched.
                tempEffect.Clear();
                tempEffect = null;
            }

        }

        // Time advances every frame, whether or not a trigger fired.
        m_playTime += Time.deltaTime;

        // On expiry the extra effect, if any, is recycled together with this object.
        if (m_playTime > buffTime)
        {
            if (createExtraEffect != null)
            {
                PoolManager.instrance.RecycleResource(createExtraEffect);
                createExtraEffect = null;
            }

            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    /// <summary>
    /// 线段目标判定(闪电链)
    /// </summary>
    /// <param name="listTarget">List target.</param>
    void LineJudgeInRectControl(List<GameObject> listTarget)
    {
        // Rectangle in front of the caster: at each trigger, units inside it get damage, buffs and
        // push-back.
        m_playTime += Time.deltaTime;

        if (m_triggerIndex < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]))
        {
            if (m_skillId > 0)
            {
                // Effect-row count of the current skill.
                int xount = detailtemp.effect.Count;
                buffId = detailtemp.mybuff;

                if (null != buffId)
                {
                    if (buffId.Count != 0 && buffId[0] != 0)
                    {
                        CreateBuff(self, buffId);
                    }
                }

                buffOtherId = detailtemp.goal_buff;
                List<List<string>> tempEffect = new List<List<string>>();

                for (int i = 0; i < xount; i++)
                {
                    tempEffect.Add(detailtemp.effect[i]);
                }

                if (GameManager.instrance.AIRun())
                {
                    if (m_TempSkillcom.is_initiatived != 1 && listTarget.Count > 0)
                    {
                        // Non-initiative skills search a forward rectangle sized by find_R and 1.5
                        // from the caster.
                        List<GameObject> findTargetObj = BattleDataManager.JudgeInRect(self.transform, m_TempSkillcom.find_R, listTarget, RectDirection.Forward, 1.5f);

                        for (int i = 0; i < findTargetObj.Count; i++)
                        {
                            // max_num limits by position in the found list: with max_num 2, only
                            // the first two found units are considered, dead or not.
                            if (i < m_TempSkillcom.max_num)
                            {
                                Controller control = findTargetObj[i].GetComponent<Controller>();

                                if (control.status.statusCal.life > 0 && null != findTargetObj[i])
                                {
                                    if (index < mSaveInfo.effectObj.Length && (m_TempSkillcom.hurt_type == 1))
                                    {
                                        // The hit effect, damage, buff and push all use
                                        // findTargetObj[i], the unit the life check looked at.
                                        CreateHurtEffect(mSaveInfo.effectObj[index].name, findTargetObj[i]);
                                    }

                                    GetDamage(findTargetObj[i],self);

                                    if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                    {
                                        CreateBuff(findTargetObj[i], buffOtherId);
                                    }

                                    if (m_pushBack)
                                    {
                                        DoPushBack(findTargetObj[i], i);
                                    }
                                }
                            }
                        }

                        //清理数据
                        for (int i = 0; i < findTargetObj.Count; i++)
                        {
                            findTargetObj[i] = null;
                        }
                        findTargetObj.Clear();
                        findTargetObj = null;
                    }
                } else if (GameManager.instrance.TypeRealTimeBattle())
                {
                    // In real-time battles the skill-id range decides the server source: 120105
                    // (1201 <= 2000) uses the attack message, while 250101 (2501) uses the ladder
                    // hurt list.
                    if (m_skillId > 100000 && m_skillId / 100 <= 2000)
                    {
                        GetLadderDamager(listTarget);
                    } else
                    {
                        GetLadderOtcDamager(BattleManager.instrance.allModels, m_skillId);
                    }
                }

                tempEffect.Clear();
                tempEffect = null;
            }
            m_triggerIndex++;
        }

        BattleDataManager.JudgeInRect(self.transform, m_TempSkillcom.find_R, listTarget, RectDirection.Forward, 1.5f);

        // Recycles after the lifetime.
        if (m_playTime > buffTime)
        {
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    /// <summary>
    /// 菱形判定(自动对范围内敌人产生作用)
    /// </summary>
    /// <param name="listTarget">List target.</param>
    void OtcJudgeInRectControl(List<GameObject> listTarget)
    {
        // Centred rectangle around this object: at each trigger, the effect rows, hurt effect and
        // target buffs are applied to living units inside.
        m_playTime += Time.deltaTime;

        if (m_triggerIndex < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]))
        {
            if (m_skillId > 0)
            {
                int damNum = 0;
                // Direct references to the template lists; they are read, not changed.
                List<int> goalBuff = detailtemp.goal_buff;
                List<List<string>> tempEffect = detailtemp.effect;

                if (GameManager.instrance.AIRun())
                {
                    if (m_TempSkillcom.is_initiatived != 1 && listTarget.Count > 0)
                    {
                        // The search is centred on this object, with find_R and 4.5 as its sizes.
                        List<GameObject> findTargetObj = BattleDataManager.JudgeInRect(transform, m_TempSkillcom.find_R, listTarget, RectDirection.Center, 4.5f);
                        // damNum counts only applied units, so max_num caps the hits rather than
                        // the list positions.
                        int findCount = findTargetObj.Count;
                        for (int i = 0; i < findCount; i++)
                        {
                            Controller control = findTargetObj[i].GetComponent<Controller>();
                            //m_TempSkillcom.find_R  找周围N个
                            if ((control.status.statusCal.life > 0) && (!control.isDeath) && damNum < m_TempSkillcom.max_num && (findTargetObj[i] != null))
                            {
                                for (int tempIndex = 0; tempIndex < tempEffect.Count; tempIndex++)
                                {
                                    //判定剪辑效果
                                    if (tempEffect[tempIndex][0] == "0")
                                    {
                                        break;
                                    }

                                    AttackAttributeType m_tempType = GlobelManager.GetAttributeType(tempEffect[tempIndex][0]);
                                    //减血或者加血
                                    OutSkillAttribut(m_tempType, findTargetObj[i], int.Parse(tempEffect[tempIndex][1]), m_skillId);
                                }

                                //添加特效
                                string effectStr = m_TempSkillcom.hurt_effect;
                                if (!string.IsNullOrEmpty(effectStr))
                                {
                                    CreateHurtEffect(effectStr, findTargetObj[i]);
                                }

                                //添加BUFF效果
                                if (goalBuff.Count > 0 && goalBuff[0] != 0)
                                {
                                    CreateBuff(findTargetObj[i], goalBuff);
                                }
                                // One more unit counted toward max_num.
                                damNum++;
                            }
                        }

                        //清理数据
                        for (int i = 0; i < findCount; i++)
                        {
                            findTargetObj[i] = null;
                        }
                        findTargetObj.Clear();


                        tempEffect = null;
                    }
                } else if (GameManager.instrance.TypeRealTimeBattle())
                {
                    // Real-time battles take the server results for all models.
                    GetLadderOtcDamager(BattleManager.instrance.allModels, m_skillId);
                }
            }

            // Advances to the next trigger.
            m_triggerIndex++;
        }

        BattleDataManager.JudgeInRect(transform, m_TempSkillcom.find_R, listTarget, RectDirection.Center, 4.5f);

        if (m_playTime > buffTime)
        {
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    /// <summary>
    /// Damaging area ticking once per second (see Both HurtAttack in AttackAction); each tick
    /// applies the effect rows and target buffs to living units in a centred rectangle.
    /// </summary>
    void BothHurtAttack()
    {
        if (m_skillId > 0)
        {
            // buffOtherId is the template's own goal_buff list object.
            buffOtherId = detailtemp.goal_buff;

            // The first tick keeps a copy of the ids.
            if (recordBuffid.Count == 0)
            {
                for (int i = 0; i < buffOtherId.Count; i++)
                {
                    recordBuffid.Add(buffOtherId[i]);
                }
            }
            //伤害值走客户端计算，数值走服务器发送
            List<List<string>> tempEffect = detailtemp.effect;

            // Local AI path; real-time battles use the server list.
            if (GameManager.instrance.AIRun())
            {
                List<GameObject> listTarget = new List<GameObject>() ;

                // Only damaging areas (hurt_type 1) pick targets; for any other type the list
                // stays empty and nothing happens.
                if (m_TempSkillcom.hurt_type == 1)
                {
                    if (playerFlag != 0)
                    {
                        listTarget = BattleDataManager.JudgeInRect(transform, m_TempSkillcom.find_R, BattleManager.instrance.heros, RectDirection.Center, 4.5f);
                    }
                    else
                    {
                        listTarget = BattleDataManager.JudgeInRect(transform, m_TempSkillcom.find_R, BattleManager.instrance.enemys, RectDirection.Center, 4.5f);
                    }
                }

                // Living units inside receive each effect row until a "0" row.
                for (int i = 0; i < listTarget.Count; i++)
                {
                    Controller control = listTarget[i].GetComponent<Controller>();

                    //m_TempSkillcom.find_R  找周围N个
                    if (control.status.statusCal.life  > 0)
                    {
                        for (int tempIndex = 0; tempIndex < tempEffect.Count; tempIndex++)
                        {
                            //判定剪辑效果
                            if (tempEffect[tempIndex][0] == "0")
                            {
                                break;
                            }

                            AttackAttributeType m_tempType = GlobelManager.GetAttributeType(tempEffect[tempIndex][0]);
                            OutSkillAttribut(m_tempType, control.gameObject, (int.Parse(tempEffect[tempIndex][1])), m_skillId);
                        }

                        // If the list has been emptied, it is refilled from the copy; since
                        // buffOtherId is the template's list, the template's goal_buff list is
                        // refilled as well.
                        if (buffOtherId.Count == 0)
                        {
                            for (int j = 0; j < recordBuffid.Count; j++)
                            {
                                buffOtherId.Add(recordBuffid[j]);
                            }
                        }

                        //添加BUFF效果
                        if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                        {
                            CreateBuff(control.gameObject, buffOtherId);
                        }
                    }
                }

                for (int i = 0; i < listTarget.Count; i++)
                {
                    listTarget[i] = null;
                }
                listTarget.Clear();
                listTarget = null;

            } else if (GameManager.instrance.TypeRealTimeBattle())
            {
                GetLadderOtcDamager(BattleManager.instrance.allModels, m_skillId);
            }
        }
    }

    /// <summary>
    /// 其他技能属性
    /// </summary>
    /// <param name="attributeVale">Attribute vale.</param>
    void OutSkillAttribut(AttackAttributeType m_type, GameObject mTarger, int attributeVale, int skillId)
    {
        // Applies one effect row to a unit: attack rows deal computed damage, remainHp rows heal
        // up to the maximum, and other kinds are ignored.
        Controller m_targetControl = mTarger.GetComponent<Controller>();
        switch (m_type)
        {
            // Damage is computed by CombatCalculation from the row value and the target's stats.
            case AttackAttributeType.attack:

                // The result is subtracted from current life.
                int attCouunt = CombatCalculation.GetHurt((int)attributeVale, m_targetControl.status.statusCal);

                // Zero results and real-time battles change nothing here; the server supplies life
                // there.
                if (0 != attCouunt && !GameManager.instrance.TypeRealTimeBattle())
                {
                    m_targetControl.status.statusCal.life -= attCouunt;
                    BattleManager.instrance.CreateHUDNum(mTarger.transform, -attCouunt,AttackDescript.none);
                    if (m_targetControl.mHpBar)
                    m_targetControl.mHpBar.GetComponent<HUDHp>().SetValue();

                    // The hit effect comes from the skill's common template when one exists.
                    if (XMLManager.baseSkillcommonDS.HasTemplate((int)(skillId * 0.01f)))
                    {
                        string str = XMLManager.GetSkillCommonDSTplt((int)(skillId * 0.01f)).hurt_effect;
                        CreateHurtEffect(str, mTarger);
                    }

                    // In instance 105, while the story guide runs on chapter index 1, a hit unit
                    // is forced into death.
                    if (GameManager.instrance.instanceId == 105 && StoryManager.instanrce.m_openChapStoryGuide && StoryManager.instanrce.m_guideChapIndex == 1)
                    {
                        mTarger.GetComponent<Controller>().DoAction(RState.death);
                    }
                }

                break;
            case AttackAttributeType.remainHp:
                //由服务器发送数值
                if(!GameManager.instrance.TypeRealTimeBattle())
                {
                    // Heals are applied locally only outside real-time battles.
                    m_targetControl.status.statusCal.life += attributeVale;

                    // Life is capped at the base maximum: life 80 with max 100 healed by 50 ends
                    // at 100.
                    if(m_targetControl.status.statusCal.life > m_targetControl.status.status.life)
                    {
                        m_targetControl.status.statusCal.life = m_targetControl.status.status.life;
                    }
                }

                
                // The HUD shows the full row value even when the cap cut the heal.
                BattleManager.instrance.CreateHUDNum(mTarger.transform, (int)attributeVale,AttackDescript.none);
                if (m_targetControl.mHpBar)
                m_targetControl.mHpBar.GetComponent<HUDHp>().SetValue();

                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Applies attack-row damage to one unit exactly like the attack case of OutSkillAttribut,
    /// without the story-guide step.
    /// </summary>
    void Test(GameObject mTarger, int attributeVale, int skillId)
    {
        // Damage comes from the row value and the target's stats.
        int attCouunt = CombatCalculation.GetHurt((int)attributeVale, mTarger.GetComponent<Controller>().status.statusCal);

        if (0 != attCouunt && !GameManager.instrance.TypeRealTimeBattle())
        {
            mTarger.GetComponent<Controller>().status.statusCal.life -= attCouunt;
            BattleManager.instrance.CreateHUDNum(mTarger.transform, -attCouunt,AttackDescript.none);
            if (mTarger.GetComponent<Controller>().mHpBar)
            mTarger.GetComponent<Controller>().mHpBar.GetComponent<HUDHp>().SetValue();

            if (XMLManager.baseSkillcommonDS.HasTemplate((int)(skillId * 0.01f)))
            {
                string str = XMLManager.GetSkillCommonDSTplt((int)(skillId * 0.01f)).hurt_effect;
                CreateHurtEffect(str, mTarger);
            }
        }
    }

    void GetLadderOtcDamager(List<GameObject> listTarget, int skillId)
    {
        // Applies the server's hurt list to the given units: life is set to the reported HP,
        // damage is shown, and rows and buffs are applied; the list is emptied afterwards.
        int hurt = 0;
        // Each entry names a defender, its hurt and its HP after the hit.
        foreach (var info in GameManager.ladderOtcHurtList)
        {
            // Defenders not in the list or in the death state are skipped.
            Controller attController = BattleManager.instrance.getBattleObj(listTarget, info.Value.defId);
            if (null != attController && attController.state != RState.death)
            {
                hurt = info.Value.hurt;
                // Life is overwritten with the server value rather than reduced locally.
                attController.status.statusCal.life = info.Value.nowHp;
                Debug.Log(name + "     lief == " + info.Value.nowHp);
                   
                
                // Zero hurt skips the number, the hit effect and the hurt flash.
                if (0 != info.Value.hurt)
                {
                    
                    BattleManager.instrance.CreateHUDNum(attController.gameObject.transform, -hurt,AttackDescript.none);
                    if (attController.mHpBar)
                    attController.mHpBar.GetComponent<HUDHp>().SetValue();

                    if (XMLManager.baseSkillcommonDS.HasTemplate((int)(skillId * 0.01f)))
                    {
                        string str = m_TempSkillcom.hurt_effect;
                        CreateHurtEffect(str, attController.gameObject);
                    }
                    
                    // The hurt flash needs skin data on the unit's effect component.
                    if (null != attController.mPlayEffect && null != attController.mPlayEffect.skin && attController.mPlayEffect.skin.Length > 0)
                    {
                        attController.StartHurtEffect();
                    }
                }
                // Effect rows run through OutSkillAttribut: attack rows do nothing in real-time
                // battles, and remainHp rows show their number.
                List<List<string>> tempEffect = detailtemp.effect;
                
                for (int tempIndex = 0; tempIndex < tempEffect.Count; tempIndex++)
                {
                    //判定剪辑效果
                    if (tempEffect[tempIndex][0] == "0")
                    {
                        break;
                    }
                    AttackAttributeType m_tempType = GlobelManager.GetAttributeType(tempEffect[tempIndex][0]);
                    OutSkillAttribut(m_tempType, attController.gameObject, (int.Parse(tempEffect[tempIndex][1])), skillId);
                }
                
                // Both the target buffs and the caster's own buff ids are applied to each
                // defender; both lists must be non-null.
                if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                {
                    CreateBuff(attController.gameObject, buffOtherId);
                }
                
                // buffId is applied to the defender, not to a caster.
                if (buffId.Count > 0 && buffId[0] != 0)
                {
                    CreateBuff(attController.gameObject, buffId);
                }
                
            }
        }
        
        // Emptied so each server result is applied once.
        GameManager.ladderOtcHurtList.Clear();
    }

    /// <summary>
    /// 召唤
    /// </summary>
    void SummomControl()
    {
        // Summon skill: at each trigger, reads the summon rows of the buff template in temp and
        // spawns the summons beside the caster.
        m_playTime += Time.deltaTime;
        // Trigger rule as in the other handlers.
        if (m_triggerIndex < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]))
        {
            // Declared but not used by the code below.
            float callRange = 0;
            // The number of entries in mybuff sets how many times the spawning below repeats.
            List<int> buff_id = detailtemp.mybuff;

            // Ends the frame without advancing when data is missing, so the check repeats next
            // frame.
            if (buff_id == null || temp.effect == null)
            {
                return;
            }
            int countId = buff_id.Count;
            // Each iteration reads the same temp rows.
            for (int i = 0; i < countId; i++)
            {
                int tempCount = temp.effect.Count;
                string attValue = string.Empty;
                int attResult = 0;
                float mCRange = 0;
                for (int j = 0; j < tempCount; j++)
                {
                    // callvalue is kept as text; SetSummonData parses it as thousandths of the
                    // caster's stats.
                    if (temp.effect[j][0] == "callvalue")
                    {
                        attValue = temp.effect[j][1];
                    }
                    // callnum is the number of summons.
                    if (temp.effect[j][0] == "callnum")
                    {
                        attResult = int.Parse(temp.effect[j][1]);
                    }
                    // callRange is passed to each summon's controller.
                    if (temp.effect[j][0] == "callRange")
                    {
                        mCRange = float.Parse(temp.effect[j][1], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                // Skills of group 1240 (id / 100) first place a model that later creates the
                // fighting summon through its LateCreateSummon callback.
                if(m_skillId/100 == 1240)
                {
                    for(int k = 0;k < attResult;k++)
                    {
                        // Placement follows the caster's yaw: with yaw 0 and angle 2, summon 0
                        // lands at (x - 2, z + 2) and later summons at (x + 2, z + 2).
                        GameObject summony = PoolManager.instrance.GetResource("Modle_DiYuHuo@model1",null,-1);
                        summony.transform.eulerAngles = self.transform.eulerAngles;
                        // The cos and sin terms rotate the side offset and the forward offset by
                        // the caster's yaw in degrees.
                        float pos_x = self.transform.localPosition.x - Mathf.Cos(summony.transform.eulerAngles.y / 180 * Mathf.PI) * ((k == 0) ? angle : -angle) + Mathf.Sin(summony.transform.eulerAngles.y / 180 * Mathf.PI) * angle;
                        float pos_z = self.transform.localPosition.z +Mathf.Sin(summony.transform.eulerAngles.y / 180 * Mathf.PI) * ((k == 0) ? angle : -angle) + Mathf.Cos(summony.transform.eulerAngles.y / 180 * Mathf.PI) * angle;
                        summony.transform.localPosition = new Vector3(pos_x,0,pos_z);
                        BattleManager.instrance.SetBackSidePosition(summony, m_backhit,false);

                        // A per-iteration copy, so each callback receives its own value.
                        string _attValue = null;
                        _attValue = attValue;
                        // The callback runs later; summony is captured per iteration, so each
                        // callback spawns at its own placement model.
                        summony.GetComponentInChildren<LateCreateSummon>().SetAction(()=>{
                            GameObject summonObj = PoolManager.instrance.GetResource("Modle_DiYuHuo@model_fight");
                            SetSummonData(summonObj,temp.duration,_attValue,mCRange,true,summony);
                            _attValue = null;
                            summonObj = null;
                            summony = null;
                        });

                    }

                }else{
                    // Other skills spawn their fighting summons at once; the model is chosen by
                    // the caster's object name.
                    for (int k = 0; k < attResult; k++)
                    {
                        GameObject _clone = null;
                        //目前设计的火焰分身的特殊处理
                        if(self.gameObject.name.Contains("Model_YanMo@model"))
                        {
                            _clone = PoolManager.instrance.GetResource("Model_Summon@model_fight");

                        }else if(self.gameObject.name.Contains("Model_JianSheng@mode"))
                        {
                            _clone = PoolManager.instrance.GetResource("Model_JianShengYingZi@model_fight");
                        }else if(self.gameObject.name.Contains("Model_ShouWang@model"))
                        {
                            _clone = PoolManager.instrance.GetResource("Model_ShouWang1@model_fight");
                        }else if(self.gameObject.name.Contains("Model_GuangZhiShouWei@model"))
                        {
                            _clone = PoolManager.instrance.GetResource("Model_SummonShuiYuanSu@model_fight");
                        }
                        // SetSummonData applies side, position and stats.
                        SetSummonData(_clone,temp.duration,attValue,mCRange);
                    }
                }

            }

            // Advances to the next trigger.
            m_triggerIndex++;
        }

        if (m_playTime > buffTime)
        {
            m_playTime = 0;
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }


    /// <summary>
    /// 闪电链
    /// </summary>
    void LightningControl(List<GameObject> listTarget)
    {
        // Lightning chain: at each trigger, living units near this object receive the effect rows
        // and buffs, and lightning visuals link consecutive units.
        m_playTime += Time.deltaTime;

        // Trigger rule as above.
        if (m_triggerIndex < triggerTime.Count && (m_playTime > triggerTime[m_triggerIndex]))
        {

            if (m_skillId > 0)
            {
                int damNum = 0;
                // Lists are read fresh from the template at each trigger.
                buffOtherId = XMLManager.GetSkilldetailedDSTplt(m_skillId).goal_buff;
                //伤害值走客户端计算，数值走服务器发送
                List<List<string>> tempEffect = XMLManager.GetSkilldetailedDSTplt(m_skillId).effect;
                if (GameManager.instrance.AIRun())
                {
                    // Only non-initiative skills chain locally.
                    if (m_TempSkillcom.is_initiatived != 1)
                    {
                        //处理伤害点数
                        List<GameObject> lastPoint = new List<GameObject>();

                        // Units need life above 0, must not be dead, must be within find_R, and
                        // must fit under max_num.
                        for (int i = 0; i < listTarget.Count; i++)
                        {
                            //m_TempSkillcom.find_R  找周围N个
                            if (listTarget[i].GetComponent<Status>().statusCal.life > 0 && !listTarget[i].GetComponent<Controller>().isDeath  && Vector3.Distance(listTarget[i].transform.position, transform.position) <= m_TempSkillcom.find_R && damNum < m_TempSkillcom.max_num)
                            {
                                if (null != listTarget[i])
                                {
                                    for (int tempIndex = 0; tempIndex < tempEffect.Count; tempIndex++)
                                    {
                                        //判定剪辑效果
                                        if (tempEffect[tempIndex][0] == "0")
                                        {
                                            break;
                                        }

                                        AttackAttributeType m_tempType = GlobelManager.GetAttributeType(tempEffect[tempIndex][0]);

                                        OutSkillAttribut(m_tempType, listTarget[i].gameObject, (int.Parse(tempEffect[tempIndex][1])), m_skillId);
                                    }

                                    if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                    {
                                        CreateBuff(listTarget[i], buffOtherId);
                                    }
                                    damNum++;
                                }
                                // Every qualifying unit becomes a point of the chain.
                                lastPoint.Add(listTarget[i]);
                            }
                        }

                        //处理动画效果
                        for (int i = 0; i < lastPoint.Count - 1; i++)
                        {
                            // Consecutive points are linked: A, B, C give A to B and B to C.
                            GameObject obj = PoolManager.instrance.GetResource("FX_ShanDianLian");
                            obj.GetComponent<LightningEffect>().SetInitData(lastPoint[i].GetComponent<Controller>(), lastPoint[i + 1].GetComponent<Controller>());
                            obj = null;
                        }

                    }
                } else if (GameManager.instrance.TypeRealTimeBattle())
                {
                    // Real-time battles link every consecutive pair in the whole list, then apply
                    // the server results.
                    for (int i = 0; i < listTarget.Count - 1; i++)
                    {
                        GameObject lightObj = PoolManager.instrance.GetResource("FX_ShanDianLian");
                        lightObj.GetComponent<LightningEffect>().SetInitData(listTarget[i].GetComponent<Controller>(), listTarget[i + 1].GetComponent<Controller>());
                        lightObj = null;
                    }

                    // Server results for all models.
                    GetLadderOtcDamager(BattleManager.instrance.allModels, m_skillId);
                }

            }

            // Advances to the next trigger.
            m_triggerIndex++;
        }

        if (m_playTime > buffTime)
        {
            m_playTime = 0;
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }

    /// <summary>
    /// Gets the damage.
    /// </summary>
    /// <param name="_controller">Controller.</param>
    public void GetDamage(Controller _controller)
    {
        // Damage to a wall object from an attacking unit; at 0 HP the wall leaves its list and
        // recycles with its bar.
        int value = 0;
        // In real-time battles the server entry keyed by this wall's id decides the hurt and the
        // new HP.
        if (GameManager.instrance.TypeRealTimeBattle())
        {
            // Without an entry for this wall nothing happens, not even a number.
            if (_controller.ladderHurtList.ContainsKey(wallUId))
            {
                value = _controller.ladderHurtList[wallUId].hurt;
            }
            else
            {
                return;
            }

            // HP is set from the server value rather than reduced.
            m_wallHp = (int)_controller.ladderHurtList[wallUId].hp;
        }
        else
        {
            // Locally the attacker's attack value is subtracted: HP 500 hit by attack 120 becomes
            // 380, shown as -120.
            m_wallHp -= _controller.status.statusCal.attact;
            value = _controller.status.statusCal.attact;
        }
        // The damage number appears at the wall.
        BattleManager.instrance.CreateHUDNum(transform, -value, AttackDescript.none);

        if(null != mHpBar)
        {
            mHpBar.GetComponent<HUDHp>().SetValue(m_wallHp);
        }

        // HP is clamped at 0, and the wall is removed from its side's list and returned to the
        // pool with its bar.
        if (m_wallHp <= 0)
        {
            m_wallHp = 0;
            m_playTime = 0;

            if(isPlayerEff)
            {
                BattleManager.instrance.myWallModels.Remove(this.gameObject);
            }
            else
            {
                BattleManager.instrance.otherWallModels.Remove(this.gameObject);

            }
            // The bar goes back to the pool before the wall.
            PoolManager.instrance.RecycleResource(mHpBar);
            PoolManager.instrance.RecycleResource(this.gameObject);

        } 
    }

    /// <summary>
    /// Deals this skill's damage from attacker to target, routing walls to wall damage. Does nothing
    /// when m_noHurt is set or target is inactive.
    /// </summary>
    public void GetDamage(GameObject target,GameObject attacker)
    {
        // m_noHurt is set by CheckBuff for no-damage skills and after the first trigger of
        // RoundAttackSelfControl.
        if (!m_noHurt)
        {
            // Wall targets need an AttackTarget on the target and a Controller on the attacker.
            if (target.name.Contains("YanShiZhiQiang"))
            {
                if(target.activeSelf)
                {
                    target.GetComponent<AttackTarget>().GetDamage(attacker.GetComponent<Controller>());
                }
            } else if (target.activeSelf)
            {
                target.GetComponent<Controller>().GetDamage(attacker, this.gameObject, m_skillId);

            }
        }
    }

    #region 技能位移处理

    /// <summary>
    /// Dos the push back.
    /// </summary>
    /// <param name="target">Target.</param>
    void DoPushBack(GameObject target, int index)
    {
        // Three named building models are never pushed.
        if (target.gameObject.name != "Model_JianTa@model_fight" && target.gameObject.name != "Model_JuMa@model_fight" && (target.gameObject.name != "Model_BingYing@model_fight"))
        {
            // The target's Controller carries the movement and state flags.
            Controller control = target.GetComponent<Controller>();

            if (control.status.statusCal.life <= 0)
            {
                return;
            }

            // Locally the push is applied at once; in real-time battles a coroutine does it with
            // an animation pause.
            if (!GameManager.instrance.TypeRealTimeBattle())
            {

                // The attack is cancelled and the unit made idle so the move is not undone.
                control.isAttack = false;
                control.isHitBack = true;
                control.ResetAllSkill();
                control.DoAction(RState.idle);
                // Navigation is switched off during the push so the agent does not pull the unit
                // back.
                control.nav.enabled = false;
                control.m_RecordAttackTime = 0.0f;

                // Moves along the target's own backward axis by angle minus the current distance:
                // angle 5 at distance 2 moves it 3 units; at distance 6 the result is negative and
                // moves it 1 unit forward.
                control.transform.Translate(Vector3.back * (angle - Vector3.Distance(self.transform.localPosition, target.transform.localPosition)));
                // The battle manager then adjusts the final position using m_backhit.
                BattleManager.instrance.SetBackSidePosition(target, m_backhit, true);


                // The unit becomes an obstacle while it is not navigating.
                control.SetNavMeshObstacle(true, Vector3.zero);

                control.isNav = false;
                // The coroutine runs on the target's Controller, so it continues after this effect
                // is recycled.
                control.StartCoroutine(PushBackLateOpenNav(control, index));
            } else
            {
                // StartCoroutine runs this coroutine up to its first yield at once, so angle and
                // self are read immediately.
                control.StartCoroutine(OverAnimaToOpenNav(control, target, index));
            }

            control = null;

            target = null;
        }
    }
    /// <summary>
    /// Pushs the back late open nav.
    /// </summary>
    /// <returns>The back late open nav.</returns>
    /// <param name="controller">Control.</param>
    IEnumerator PushBackLateOpenNav(Controller controller, int index)
    {
        // Outside real-time battles the unit stays pushed for 0.5 s.
        if (!GameManager.instrance.TypeRealTimeBattle())
        {
            yield return new WaitForSeconds(0.5f);
        }

        // Units that still have a target may resume running; those without one stop being an
        // obstacle.
        if (null != controller && null != controller.gameObject)
        {
            if (null != controller.target)
            {
                // Only in real-time battles does an idle enemy with navigation enabled resume
                // running at its target.
                if (GameManager.instrance.TypeRealTimeBattle() && (controller.state == RState.idle) && controller.CompareTag("Enemy") && controller.nav.enabled)
                {
                    // The delay grows with the list index: index 3 waits 0.4 s.
                    yield return new WaitForSeconds(0.1f + 0.1f * index);
                    controller.DoAction(RState.run);
                    controller.nav.SetDestination(controller.target.transform.position);
                }
                
            } else
            {
                // A unit with no target is removed as an obstacle.
                controller.SetNavMeshObstacle(false, Vector3.zero);
            }
        }

        // Petrified or transformed units keep their animation frozen and navigation closed.
        if (controller.status.statusCal.isPetrifaction || controller.status.statusCal.isSheep)
        {
            controller.animationControl.mAnimation.Stop();
            controller.animationControl.SetAnimPlaySpeed(controller.state, 0.0f);
            controller.CloseOnNav();
        }
        // The flag is cleared in every case.
        controller.isNav = false;
    }

    IEnumerator OverAnimaToOpenNav(Controller controller, GameObject target, int index)
    {
        // Real-time push: the animation is frozen, the unit moved back, navigation closed, and the
        // animation resumed after a staggered delay.
        controller.SpeedAnimation(0);
        // Same distance rule as DoPushBack: angle minus the current distance from the caster.
        controller.transform.Translate(Vector3.back * (angle - Vector3.Distance(self.transform.localPosition, target.transform.localPosition)));
        BattleManager.instrance.SetBackSidePosition(target, m_backhit, false);
        controller.CloseOnNav();
        // Index 0 waits 0.1 s and each further index adds 0.1 s.
        yield return new WaitForSeconds(0.1f + 0.1f * index);
        controller.SpeedAnimation(1);
    }
    #endregion

    #region 技能buff效果处理
    /// <summary>
    /// 给自身增加效果(目前限制添加自身血量回复的BUFF)
    /// </summary>
    void DoSkillEffects(int m_skillId, GameObject obj)
    {
        // Plain attacks have no rows to apply.
        if (m_skillId == 0)
        {
            return;
        }

        T_base_skilldetailed_Template temp = XMLManager.GetSkilldetailedDSTplt(m_skillId);

        List<List<string>> attNum = temp.effect;

        Controller bulletAttControl = obj.GetComponent<Controller>();

        // Only remainHp rows of the skill are applied to obj; other kinds are ignored.
        for (int i = 0; i < attNum.Count; i++)
        {
            string strSing = attNum[i][0];
            // A row of type "0" is skipped rather than ending the loop.
            if (strSing != "0")
            {
                int value = int.Parse(attNum[i][1]);

                AttackAttributeType m_type = GlobelManager.GetAttributeType(strSing);

                switch (m_type)
                {
                    // Heals or damages obj, shown as a number, when it has an HP bar.
                    case AttackAttributeType.remainHp:
                        // Units without an HP bar are skipped.
                        if (null != obj && null != bulletAttControl.mHpBar)
                        {
                            BattleManager.instrance.CreateHUDNum(obj.transform, value,AttackDescript.none);
                            bulletAttControl.status.SetStatusCal(AttackAttributeType.remainHp, value, AddType.itSelf);
                            bulletAttControl.mHpBar.GetComponent<HUDHp>().SetValue();
                        }
                        break;
                    default:
                        break;

                }
            }
        }
    }
    #endregion

    #region 己方技能特殊处理
    /// <summary>
    /// 己方技能闪电链
    /// </summary>
    void SetMySelfSkillLighting(List<GameObject> listTarget)
    {
        // Chain strike from the caster: at each trigger the line effect is drawn to the target,
        // and units near the target are damaged and buffed.
        m_playTime += Time.deltaTime;

        // The line effect is looked up every frame.
        lineEff = transform.gameObject.GetComponent<DoubleLineEffect>();
        //目标两个的跳转
        if (m_triggerIndex < triggerTime.Count && (mTarget != null) && (m_playTime > triggerTime[m_triggerIndex]))
        {
            // The line runs from this object to the target's attack point.
            if (null != lineEff)
            {
                lineEff.SetPosition(transform.localPosition, mTarget.GetComponent<Controller>().mAttackPoint.transform.position);
            }
            int mark = 0;
            int targetCount = listTarget.Count;
            // Caster buffs use buffId as CheckBuff left it.
            buffOtherId = detailtemp.goal_buff;

            // A null buffId skips the caster buffs.
            if (null != buffId)
            {
                if (buffId.Count > 0 && buffId[0] != 0)
                {
                    CreateBuff(self, buffId);
                }
            }

            // Local AI path; real-time battles use the server results.
            if (GameManager.instrance.AIRun())
            {
                for (int i = 0; i < targetCount; i++)
                {
                    // Units within the skill range of the target are hit, up to injuredNum of
                    // them.
                    if (mark < m_skill.injuredNum && Vector3.Distance(mTarget.transform.position, listTarget[i].transform.position) <= m_skill.range)
                    {
                        if (m_TempSkillcom.hurt_type == 1)
                        {
                            GetDamage(listTarget[i],self);
                        }

                        if (index < mSaveInfo.effectObj.Length && (m_TempSkillcom.hurt_type == 1))
                        {
                            CreateHurtEffect(mSaveInfo.effectObj[index].name, listTarget[i]);
                        }

                        if ((bool)listTarget[i])
                        {
                            if (null != buffOtherId)
                            {
                                if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                {
                                    CreateBuff(listTarget[i], buffOtherId);
                                }
                            }
                        }
                        mark++;
                    }
                }
            } else if (GameManager.instrance.TypeRealTimeBattle())
            {
                // Server results for this hit.
                GetLadderDamager(listTarget);
            }

            // Advances to the next trigger.
            m_triggerIndex++;
        }
        if (m_playTime > buffTime)
        {
            m_playTime = 0;
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }
    #endregion

    /// <summary>
    /// 通过技能进行召唤
    /// </summary>
    /// <param name="obj">Obj.召唤物.</param>
    /// <param name="duration">Duration.存在时间.</param>
    /// <param name="effect">Effect.召唤物属性比例.</param>
    /// <param name="mCRange">M C range.召唤范围.</param>
    /// <param name="isInheritPos">Is inherit position.是否使用父物体位置.</param>
    /// <param name="parentObj">Parent object.</param>
    void SetSummonData(GameObject obj ,float duration,string effect ,float mCRange,bool isInheritPos = false ,GameObject parentObj = null)
    {
        // Adds the summon controller when the pooled model lacks one.
        if (null == obj.GetComponent<SummonSkillController>())
        {
            obj.AddComponent<SummonSkillController>();
        }

        SummonSkillController ssControl = obj.GetComponent<SummonSkillController>();

        Controller tControl = obj.GetComponent<Controller>();
        // Summons take the caster's side: "Player" casters make hero summons, any other caster
        // makes enemy summons.
        if (self.CompareTag("Player"))
        {
            obj.tag = "Player";
            obj.layer = LayerMask.NameToLayer("Hero");
            tControl.isSync = true;

            // Player summons get a ring effect in real-time and mine battles.
            if (GameManager.instrance.TypeRealTimeBattle() || GameManager.instrance.BothPvpMine())
            {
                tControl.mGuangQuan = PoolManager.instrance.GetResource("FX_GuangQuan", obj.transform);
                // Models named Model_Summon get a ring at 0.8 times the standard size.
                if(obj.gameObject.name.Contains("Model_Summon"))
                {
                    tControl.mGuangQuan.transform.localScale = GlobelManager.MODEL_FIGHT_SIZE * 0.8f;

                }else{
                    tControl.mGuangQuan.transform.localScale = GlobelManager.MODEL_FIGHT_SIZE;
                }
                tControl.mGuangQuan.transform.localPosition = Vector3.zero;
                tControl.mGuangQuan.transform.localEulerAngles = Vector3.zero;
            }


        } else
        {
            obj.tag = "Enemy";
            obj.layer = LayerMask.NameToLayer("Enemy");
            tControl.isSync = false;
        }

        // Outside real-time battles the position is computed locally and the stats are taken from
        // the caster.
        if ((!GameManager.instrance.TypeRealTimeBattle()))
        {
            //分阵型
            if(isInheritPos == true)
            {
                // Delayed summons appear where their placement model stands.
                obj.transform.position = parentObj.transform.position;
            }else{
               obj.transform.eulerAngles = this.self.transform.eulerAngles;
                // Same offset rule as in SummomControl, except that this.index chooses the side.
                float pos_x = this.self.transform.localPosition.x - Mathf.Cos(obj.transform.eulerAngles.y / 180 * Mathf.PI) * ((this.index == 0) ? angle : -angle) + Mathf.Sin(obj.transform.eulerAngles.y / 180 * Mathf.PI) * angle;
                float pos_z = this.self.transform.localPosition.z + Mathf.Sin(obj.transform.eulerAngles.y / 180 * Mathf.PI) * ((this.index == 0) ? angle : -angle) + Mathf.Cos(obj.transform.eulerAngles.y / 180 * Mathf.PI) * angle;
                obj.transform.localPosition = new Vector3(pos_x, 0, pos_z);
                BattleManager.instrance.SetBackSidePosition(obj, m_backhit, false);
            }
            
            // The summon's stats are the caster's stats scaled by the effect value in thousandths:
            // "800" gives 0.8.
            ssControl.SetInfo(tControl, duration, self.GetComponent<Controller>().status, (int.Parse(effect) * 0.001f),mCRange);
            
        } else
        {
            // Real-time summons are tied to the caster's server uid.
            long uid = self.GetComponent<Controller>().status.status.uId;
            ssControl.SetLadderInfo(tControl, duration, uid, 0,mCRange);

            obj.transform.eulerAngles = this.self.transform.eulerAngles;

            // The server position is stored in thousandths: 12345 becomes 12.345.
            float posX = BattleManager.instrance.replicationInfo[uid][0].x * 0.001f;
            float posZ = BattleManager.instrance.replicationInfo[uid][0].y * 0.001f;



            obj.transform.localPosition = new Vector3(posX, 0, posZ);
            BattleManager.instrance.SetBackSidePosition(obj, m_backhit, false);
        }

        // Every summon ends at the standard fight scale.
        obj.transform.localScale = GlobelManager.MODEL_FIGHT_SIZE;
        obj = null;
        ssControl = null;
    }

    #region 战斗中技能分支(青梅技能)

    void DoBackAttackAction()
    {
        // Dash-through attack: the caster runs past the target, then at the trigger time the
        // target is damaged and buffed.
        if (null != mTarget && mTarget.activeSelf && null != self && self.activeSelf && null != mTargetControl)
        {
            if (!mTargetControl.isDeath)
            {
                // The integer cast treats an initial distance below 1 as 0, which skips the dash
                // and waits for the trigger at once.
                if ((int)distanceToTarget != 0)
                {
                    // The caster dashes at 15 units per second.
                    self.transform.Translate(Vector3.forward * Time.deltaTime * 15.0f);
                    Debug.Log(" getDistance = " + Vector3.Distance(m_aimPos, self.transform.position));
                    // The dash stops 1.6 units beyond the initial distance from the start: a start
                    // 5 from the target stops after 6.6 units.
                    if (Vector3.Distance(m_aimPos, self.transform.position) - distanceToTarget > 1.6f)
                    {
                        // Setting the distance to 0 moves the effect into its trigger phase.
                        distanceToTarget = 0;
                        // Caster animation, shadow and dash flags are restored.
                        Controller control = self.GetComponent<Controller>();
                        if (control)
                        {
                            control.PauseAnimation(1);
                            if (control.mYinYing != null)
                            {
                                control.mYinYing.SetActive(true);
                            }
                            control.status.statusCal.isBottonAttack = false;
                            control.status.statusCal.isLoopBackAttack = false;
                            // Unless the caster is flagged not to turn, it faces the target again.
                            if (!control.status.statusCal.isNoRunBack)
                            {
                                control.transform.LookAt(mTarget.transform);
                                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
                            }
                        }

                        // Caster buffs are applied when the dash ends.
                        if (m_skillId != 0)
                        {
                            buffId = detailtemp.mybuff;

                            if (null != buffId)
                            {
                                if (buffId.Count > 0 && buffId[0] != 0)
                                {
                                    CreateBuff(self, buffId);
                                }
                            }
                        }
                    }
                } else
                {
                    // Trigger phase: waits for the first trigger time.
                    m_playTime += Time.deltaTime;
                    // triggerTime needs at least one entry, since m_triggerIndex is 0 after
                    // SetInfo.
                    if (m_playTime > triggerTime[m_triggerIndex])
                    {
                        if (m_skillId != 0)
                        {
                            //建立加BUFF
                            buffOtherId = detailtemp.goal_buff;
                            if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                            {
                                CreateBuff(mTarget, buffOtherId);
                            }

                            // Damage follows the target buffs.
                            if (!m_noHurt)
                            {
                                GetDamage(mTarget,self);
                            }
                        }
                        // Recycle also shows the hit effect when index is not 0.
                        Recycle();
                    }
                }
            } else
            {
                //停止动画
                if (null != self)
                {
                    // The target died, so the caster's dash state is restored and the effect ends.
                    Controller control = self.GetComponent<Controller>();
                    if (control)
                    {
                        control.PauseAnimation(1);
                        if (control.mYinYing != null)
                        {
                            control.mYinYing.SetActive(true);
                        }
                        control.status.statusCal.isBottonAttack = false;
                        control.status.statusCal.isLoopBackAttack = false;
                        control.status.statusCal.isNoRunBack = false;
                    }
                }
                // Ends the effect.
                PoolManager.instrance.RecycleResource(this.gameObject);
                return;
            }
        }

        // A missing or inactive target also restores the caster and ends the effect.
        if (null == mTarget || (null != mTarget && !mTarget.activeSelf))
        {
            if (null != self)
            {
                Controller control = self.GetComponent<Controller>();
                if (control)
                {
                    control.PauseAnimation(1);
                    if (control.mYinYing != null)
                    {
                        control.mYinYing.SetActive(true);
                    }
                    control.status.statusCal.isBottonAttack = false;
                    control.status.statusCal.isLoopBackAttack = false;
                    control.status.statusCal.isNoRunBack = false;
                }
            }
            PoolManager.instrance.RecycleResource(this.gameObject);
            return;
        }
    }

    void DoForwardAttacion()
    {

        // Dash-forward attack: the caster runs at the target and strikes once within 1 unit.
        if (null != mTarget && mTarget.activeSelf && null != self && self.activeSelf)
        {
            if (null != mTargetControl)
            {
                if (!mTargetControl.isDeath)
                {
                    // The caster dashes at 15 units per second.
                    self.transform.Translate(Vector3.forward * Time.deltaTime * 15.0f);
                    Debug.Log(" tts = " + Vector3.Distance(self.transform.position, mTarget.transform.position));


                    // Within 1 unit the strike lands: caster buffs, target buffs, then damage.
                    if (Vector3.Distance(self.transform.position, mTarget.transform.position) < 1.0f)
                    {
                        distanceToTarget = 0;
                        if (m_skillId != 0)
                        {
                            buffId = detailtemp.mybuff;

                            if (null != buffId)
                            {
                                if (buffId.Count > 0 && buffId[0] != 0)
                                {
                                    CreateBuff(self, buffId);
                                }
                            }


                            //建立加BUFF
                            buffOtherId = detailtemp.goal_buff;
                            if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                            {
                                CreateBuff(mTarget, buffOtherId);
                            }

                            if (!m_noHurt)
                            {
                                GetDamage(mTarget,self);
                            }
                        }
                        // Recycle shows the hit effect and returns the object.
                        Recycle();
                    }

                }else
                {
                    // A dead target ends the effect without a strike.
                    PoolManager.instrance.RecycleResource(this.gameObject);
                    return;
                }
            }
        }else
        {
            PoolManager.instrance.RecycleResource(this.gameObject);
            return;
        }
    }

    /// <summary>
    /// Flies the follow atcion.
    /// </summary>
    void FlyFollowAtcion()
    {
        // Visual-only homing: it flies to the target and disappears on arrival without damage or
        // buffs.
        if (mTarget && mTarget.activeSelf)
        {
            if (mTargetControl != null)
            {
                if (mTargetControl.isDeath == false)
                {
                    m_aimPos = mTargetControl.mAttackPoint.transform.position;
                }
                else
                {
                    PoolManager.instrance.RecycleResource(this.gameObject);
                    return;
                }
            }
            else if (mTarget.activeSelf)
            {
                m_aimPos = mTarget.transform.position;
            }

            // Same 0.3 hit radius as FollowAttack.
            if (Vector3.Distance(transform.position, m_aimPos) > 0.3f)
            {
                transform.LookAt(m_aimPos);
                transform.Translate(Vector3.forward * Time.deltaTime * m_skill.speed);
            }
            else
            {
                // Arrival simply recycles the effect.
                PoolManager.instrance.RecycleResource(this.gameObject);
                return;
            }
        }
        else
        {
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
    }
    /// <summary>
    /// 击飞处理
    /// </summary>
    void DoBumpingAction()
    {
        // Charge: the caster moves forward until it has covered release_dis from its start,
        // hitting each unit it passes within 2 units once.
        if(null != self && self.activeSelf)
        {

            if(getTargetList.Count == 0){
                Debug.Log("count = " + getTargetList.Count);
            }
            // The distance is measured from the start recorded in SetInfo.
            if(Vector3.Distance(self.transform.position, m_aimPos) < distanceToTarget)
            {
                // The charge moves at the skill's speed.
                self.transform.Translate(Vector3.forward * Time.deltaTime * m_skill.speed);
                // Only damaging skills (hurt_type 1) hit units during the charge.
                if(m_TempSkillcom.hurt_type == 1)
                {
                    // Non-player casters hit heroes, player casters hit enemies.
                    if (!self.CompareTag("Player"))
                    {
                        for(int i = 0;i < BattleManager.instrance.heros.Count;i++)
                        {
                            // Units already in getTargetList are skipped, so each unit is hit once
                            // per charge.
                            if(!getTargetList.Contains(BattleManager.instrance.heros[i]) && Vector3.Distance(self.transform.position,BattleManager.instrance.heros[i].transform.position) <= 2.0f)
                            {
                                buffOtherId = detailtemp.goal_buff;
                                if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                {
                                    CreateBuff(BattleManager.instrance.heros[i], buffOtherId);
                                }

                                // The damage respects m_noHurt.
                                if (!m_noHurt)
                                {
                                    GetDamage(BattleManager.instrance.heros[i],self);
                                }

                                // The unit is recorded before push-back runs.
                                getTargetList.Add(BattleManager.instrance.heros[i]);
                                Controller control = BattleManager.instrance.heros[i].GetComponent<Controller>();
                                // Push-back needs a living, active unit and uses the list index
                                // for its delay.
                                if (m_pushBack && BattleManager.instrance.heros[i].activeSelf && !control.isDeath)
                                {
                                    DoPushBack(BattleManager.instrance.heros[i], i);
                                }
                                control = null;

                            }
                        }
                    } else
                    {
                        for(int i = 0;i < BattleManager.instrance.enemys.Count;i++)
                        {
                            if(!getTargetList.Contains(BattleManager.instrance.enemys[i]) && Vector3.Distance(self.transform.position,BattleManager.instrance.enemys[i].transform.position) <= 2.0f)
                            {
                                buffOtherId = detailtemp.goal_buff;
                                if (buffOtherId.Count > 0 && buffOtherId[0] != 0)
                                {
                                    // In this branch the target buffs go to mTarget, once for each
                                    // enemy reached.
                                    CreateBuff(mTarget, buffOtherId);
                                }

                                if (!m_noHurt)
                                {
                                    GetDamage(BattleManager.instrance.enemys[i],self);
                                }

                                getTargetList.Add(BattleManager.instrance.enemys[i]);
                                Controller control = BattleManager.instrance.enemys[i].GetComponent<Controller>();
                                if (m_pushBack && BattleManager.instrance.enemys[i].activeSelf && !control.isDeath)
                                {
                                    DoPushBack(BattleManager.instrance.enemys[i], i);
                                }
                                control = null;
                            }
                        }
                    }
                }
            } else
            {
                // End of the charge: the hit list is cleared, the caster's loop flag reset, its
                // animation finished, and it faces the target.
                if(self.activeSelf)
                {
                    Controller con = self.GetComponent<Controller>();
                    if(con)
                    {
                        // Cleared so the next charge can hit the same units again.
                        getTargetList.Clear();
                        con.status.statusCal.isLoopBackAttack = false;
                        con.animationControl.AnimationPlayOver();
                        // mTarget must still exist here.
                        self.transform.LookAt(mTarget.transform.position);
                    }
                    con = null;
                }

                // The effect returns to the pool when the charge ends.
                PoolManager.instrance.RecycleResource(this.gameObject);
                return;
            }
        }else{
        
            PoolManager.instrance.RecycleResource(this.gameObject);
            return;
        }
    }
    #endregion

}
