/*
 * Keeps two attribute sets for one unit: `status` holds the base values and `statusCal` holds the
 * live values that buffs and control effects change. The loaders fill `status` from a passed
 * Attribute or from monster, hero or army templates. They then call CalculateAttribute, which
 * copies `status` into `statusCal` only while statusCal.life is at or below zero, and finally
 * refresh the move-speed animation. SetStatusCal takes an attribute type, an amount and an add
 * type. It either adjusts a live number through SetAttribute or toggles a control flag and drives
 * the Controller's animation, navigation obstacle, shaders and pooled sheep or transform models.
 * Awake must run first, because the loaders and effects go through the Controller it caches.
 */
using UnityEngine;

public class Status : MonoBehaviour {
    /// <summary>
    /// Base values. Restore paths copy from here, and it is the denominator of the attack-speed
    /// ratio and the life percentage.
    /// </summary>
    public Attribute status = new Attribute();
    /// <summary>
    /// Live values that SetStatusCal changes. CanMove, CanAttack and GetLifePercentage read them,
    /// and CalculateAttribute refills them from the base.
    /// </summary>
    public Attribute statusCal = new Attribute();
    public SubAttribute statusOther;
    [HideInInspector]
    public Controller controller;
    [HideInInspector]
    public int resurgenceLife;
    [HideInInspector]
    public GameObject Cinderella;
    [HideInInspector]
    public GameObject ownCinderella;
    /// <summary>
    /// Pooled transform model. It is fetched only while this field is null, so later transforms
    /// reuse the same object. Ending a transform hides it rather than recycling it.
    /// </summary>
    private GameObject shapeshiftingObj;
    /// <summary>
    /// The negative amount from the last isInterimHpMax shrink, kept so the matching restore can
    /// divide by the same factor.
    /// </summary>
    private float recordValue;

    private void Awake() {
        // Cached once here, so a Controller added to the object later is never picked up.
        controller = GetComponent<Controller>();
    }

    /// <summary>
    /// 怪物通用接口
    /// 保存属性并计算实际状态
    /// </summary>
    public void SaveStatus(Attribute att, bool isRebirth = false, int leftLife = 0) {
        // status is replaced with a new Attribute built from att, and hit is then raised by one on
        // top of the passed value.
        status = new Attribute(att);
        status.hit++;
        // CalculateAttribute refills statusCal only when its life is at or below zero, so zeroing
        // life here forces a full refill even for a living unit.
        statusCal.life = 0;
        UpdateOtherStatus();

        //战斗英雄（主角）  初始化
        if (!isRebirth && gameObject.name == "Model_NiuTouQiuZhang@model_fight" && GameManager.instrance.TypeRealTimeBattle()) {
            statusCal.isResurgence = true;
        }
        // This runs after the refill on purpose. Putting it before UpdateOtherStatus would let the
        // refill overwrite leftLife with the full base life.
        if (isRebirth && GameManager.instrance.TypeRealTimeBattle()) {
            statusCal.isResurgence = false;
            statusCal.life = leftLife;
        }

        // CalculateAttribute already copies uId when it refills, but this line also covers calls
        // where no refill happened.
        statusCal.uId = status.uId;
        SetAnimationPlaySpeed();
    }

    public void SaveStatusInElite(Attribute att,Attribute oldatt) {
        // The base comes from oldatt, but the live values are filled from att, and only if
        // statusCal.life is already at or below zero. Without a zero life, statusCal keeps its
        // current values and only uId is updated.
        status = new Attribute(oldatt);
        status.hit++;
        CalculateAttribute(att);
        statusCal.uId = status.uId;
        SetAnimationPlaySpeed();
    }

    /// <summary>
    /// 怪物种族模板
    /// </summary>
    public void SaveStatus(int id, bool isMonster = true) {
        // Loads a monster template by id and copies its values into the existing status object
        // rather than a new one.
        T_base_monster_Template attDs = XMLManager.GetMonsterTplt(id);
        status.heroId = id;

        status.life = (int)attDs.init_life;
        status.attact = (int)attDs.Init_attack;
        // Armor and attack interval are stored in thousandths in the template. For example,
        // base_attack_time 1500 becomes an interval of 1.5.
        status.armor = attDs.init_armor / 1000.0f;
        status.attackFreq = attDs.base_attack_time / 1000.0f;
        status.attackType = attDs.attack_type;
        status.moveSpeed = attDs.base_move_speed;
        status.attactDis = (attDs.base_attack_dis);
        status.hit = attDs.hit;

        status.restore = attDs.append_restore;
        status.arp = attDs.append_arp;
        status.dodge = attDs.append_dodge;
        status.critical = attDs.append_critical;
        status.parry = attDs.append_parry;
        status.criticalHurt = attDs.append_critical_hurt;
        status.tenacity = attDs.append_tenacity;
        status.resistControl = attDs.append_resist_control;


        // Only skill ids that have a detailed skill template are kept. They are appended to
        // status.skillList, which this method does not clear, so loading twice on one Status adds
        // the skills twice.
        for (int i = 0, max = attDs.skill.Count; i < max; i++) {
            if (XMLManager.baseSkilldetailedDS.HasTemplate(attDs.skill[i])) {
                SkillInfo skillinfo = new SkillInfo();
                skillinfo.skillId = attDs.skill[i];
                status.skillList.Add(skillinfo);
            }
        }
        // The refill happens only if statusCal.life is at or below zero. This overload does not
        // zero it first, unlike the Attribute overload.
        UpdateOtherStatus();
        statusCal.uId = status.uId;
        SetAnimationPlaySpeed();
    }

    /// <summary>
    /// isHero  ture 是英雄  else是军团
    /// </summary>
    public void SaveHeroStatus(int id, bool flag = true) {
        //英雄模板
        if (flag) {
            // The hero branch takes life and armor from fixed literals instead of the template.
            // Attack is the template value times 100, and move speed is doubled, so move_speed 3
            // gives 6.
            T_base_hero_Template attDs = XMLManager.GetHeroTplt(id);
            status.heroId = id;

            //默认数据
            status.life = 44280;
            status.attact =(int)attDs.init_attack * 100;
            // Integer literal divided by a float, giving an armor of 2.88.
            status.armor = 288 / 100.0f;
            status.attackFreq = attDs.attack_time / 1000.0f;
            status.attackType = attDs.attack_type;
            status.moveSpeed = attDs.move_speed * 2;
            status.attactDis = (attDs.attack_dis);
            status.hit = 1.0f;

            //技能

            for (int i = 0, max = attDs.skill.Count; i < max; i++) {
                // Unlike the monster loader, the hero and army branches add every listed skill id
                // without checking for a detailed template.
                SkillInfo skillinfo = new SkillInfo();

                skillinfo.skillId = attDs.skill[i];
                status.skillList.Add(skillinfo);
            }
        }
        //军团模板
        else {
            // The army branch leaves armor, attackType and the secondary stats as they were on
            // status.
            T_base_army_Template attDs = XMLManager.GetArmyTplt(id);
            status.heroId = id;

            //默认数据
            status.life = (int)attDs.init_life;
            status.attact = (int)attDs.init_attack;
            status.attackFreq = attDs.attack_time / 1000.0f;
            status.moveSpeed = attDs.move_speed;
            status.attactDis = (attDs.attack_dis);
            status.hit = 1.0f;

            //技能
            for (int i = 0, max = attDs.skill.Count; i < max; i++) {
                SkillInfo skillinfo = new SkillInfo();
                skillinfo.skillId = attDs.skill[i];
                status.skillList.Add(skillinfo);
            }
        }
        // Both branches end in the same refill, uId copy and speed refresh as the monster loader,
        // with the same zero-life condition.
        UpdateOtherStatus();
        statusCal.uId = status.uId;
        SetAnimationPlaySpeed();
    }

    public void SetUid(long uid) {
        // Writes both sets directly, so the id changes even when no refill takes place.
        status.uId = uid;
        statusCal.uId = uid;
    }

    public void SetOther(AttackAttributeType mType, float num, AddType mAddType, int buffId = 0) {
        // Plain pass-through to SetStatusCal with the same arguments.
        SetStatusCal(mType, num, mAddType, buffId);
    }

    /// <summary>
    /// 设置除血量和护盾的属性加成值编号1-17
    /// </summary>
    public void SetStatusCal(AttackAttributeType mType, float num, AddType mAddType, int buffId = 0)
    {
        // Almost every branch below touches controller, so nothing is applied before Awake has
        // found one.
        if (null == controller) return;
        switch (mType)
        {
            case AttackAttributeType.aphurt: //无视伤害类型1
                // For numeric stats, SetAttribute adds the amount when mAddType is plus. With any
                // other add type it adds a non-zero amount, and a zero amount restores the base
                // value. For example, with base 0.2 and plus 100, the live value gains 0.1.
                SetAttribute(mAddType, num / 1000f, status.aphurt, ref statusCal.aphurt);
                break;
            case AttackAttributeType.apRestore://增减治疗效果2
                SetAttribute(mAddType, num, status.restore, ref statusCal.restore);
                break;

            case AttackAttributeType.unmove: //禁止移动3
                // A plus call adds the amount to live move speed instead of freezing. Other add
                // types freeze on a non-zero amount and restore base speed on zero.
                if ((int)mAddType == (int)AddType.plus)//增加
                {
                    statusCal.moveSpeed += (int)num;
                }
                else if (num == 0 || statusCal.isIgnoreControl == false)
                {
                    if (num != 0)
                    {
                        statusCal.moveSpeed = 0f;
                        controller.animationControl.SetMoveSpeed();
                        statusCal.isUnMove = true;
                        // The navigation obstacle is switched only while the unit is in the run
                        // state.
                        if (controller.state == RState.run)
                            controller.SetNavMeshObstacle(true, Vector3.zero);
                    }
                    else
                    {
                        statusCal.moveSpeed = status.moveSpeed;
                        statusCal.isUnMove = false;
                        controller.animationControl.SetMoveSpeed();
                        if (controller.state == RState.run)
                            controller.SetNavMeshObstacle(false, Vector3.zero);
                    }
                }
                break;
            case AttackAttributeType.apDefCutHurtPer://增减物理免伤4
                SetAttribute(mAddType, num / 1000f, status.armor, ref statusCal.armor);
                break;

            case AttackAttributeType.apMoveSpeed://增减移动速度5
                // The amount is in thousandths of base speed. With base 5 and num 200, live speed
                // gains 1.0, and a non-plus zero restores 5. The whole change is skipped while
                // isBottonAttack is set.
                if (statusCal.isBottonAttack == false)
                {
                    SetAttribute(mAddType, num / 1000f * status.moveSpeed, status.moveSpeed, ref statusCal.moveSpeed);
                    controller.animationControl.SetMoveSpeed();
                }
                break;
            case AttackAttributeType.apHitRateCount://增减命中6
                SetAttribute(mAddType, num / 1000f, status.hit, ref statusCal.hit);
                break;
            case AttackAttributeType.remainHp://增减血量（不可以超过最大生命值）7
                // Outside real-time battle only, life gains the amount and is capped at base life.
                // Nothing stops it from going to zero or below.
                if (GameManager.instrance.TypeRealTimeBattle() == false)
                {
                    statusCal.life += (int)num;
                    if (statusCal.life > status.life)
                        statusCal.life = status.life;
                    //血条
                    if (controller.state != RState.death && null != controller.mHpBar)
                        controller.mHpBar.GetComponent<HUDHp>().SetValue();
                }
                break;
            case AttackAttributeType.apAttackSpeedPer://增减攻速8
                // The new interval is base / (1 + num/1000), and speed becomes the reduction. With
                // base 1.5 and num 500 this gives 1.0, a reduction of 0.5. The reduction is capped
                // so the base minus it stays at least 0.3: with num 9000 the raw interval 0.15 is
                // lifted to 0.3, a reduction of 1.2.
                float speed = status.attackFreq / (1 + num * 0.001f);
                speed = status.attackFreq - speed;
                if (status.attackFreq - speed < 0.3)
                {
                    speed = status.attackFreq - 0.3f;
                }
                // The reduction is passed negated, so a plus call shortens the live interval. With
                // num 0 the reduction is 0, so a non-plus call restores the base interval.
                SetAttribute(mAddType, -speed, status.attackFreq, ref statusCal.attackFreq);
                // For skills whose id divided by 100 is 1170 or 1125 and has a common template,
                // the active skill whose skillIndex equals use_action minus 1 gets the live
                // interval as its cooldown.
                for (int i = 0; i < status.skillList.Count; i++)
                {
                    if (status.skillList[i] != null && XMLManager.baseSkillcommonDS.HasTemplate(status.skillList[i].skillId / 100))
                    {
                        if (status.skillList[i].skillId / 100 == 1170 || status.skillList[i].skillId / 100 == 1125)
                        {
                            T_base_skillcommon_Template templer = XMLManager.GetSkillCommonDSTplt(status.skillList[i].skillId / 100);
                            for (int j = 0; j < controller.skill.activeSkill.Count; j++)
                            {
                                if (controller.skill.activeSkill[j].skillIndex == templer.use_action - 1)
                                {
                                    controller.skill.activeSkill[j].totalCoolTime = statusCal.attackFreq;
                                    // The clip speed is base divided by live interval, so 1.5 over
                                    // 1.0 plays 1.5 times as fast. use_action 2 selects attack2,
                                    // and any other value selects attack3.
                                    float value = 1f * statusCal.attackFreq / status.attackFreq;
                                    RState state = templer.use_action == 2 ? RState.attack2 : RState.attack3;
                                    controller.animationControl.SetAnimClipSpeed(state, 1 / value);
                                    break;
                                }
                            }
                        }
                    }
                }

                // The basic attack clip always gets the same ratio, whichever skills matched
                // above.
                float attValue = 1f * statusCal.attackFreq / status.attackFreq;
                controller.animationControl.SetAnimClipSpeed(RState.attack1, 1 / attValue);
                break;
            case AttackAttributeType.apHitHestore://增减治疗效果收到的影响9
                // This stat uses the raw amount with no thousandths scaling, unlike most
                // neighbours.
                SetAttribute(mAddType, num, status.hitHestore, ref statusCal.hitHestore);
                break;

            case AttackAttributeType.attack://增减攻击力（不可以小于1）10
                // An amount of zero goes straight to SetAttribute, so a non-plus call restores
                // base attack and a plus call adds nothing.
                int addAttack = (int)num;
                if (addAttack == 0)
                {
                    SetAttribute(mAddType, 0, status.attact, ref statusCal.attact);
                }
                else
                {
                    // If the change would take live attack to zero or below, the amount is cut so
                    // the addition leaves exactly 1. For example, live 50 with num -80 adds -49.
                    addAttack = statusCal.attact + addAttack;
                    if (addAttack <= 0)
                    {
                        addAttack = -(statusCal.attact - 1);
                        SetAttribute(mAddType, addAttack, status.attact, ref statusCal.attact);
                    }
                    else
                        SetAttribute(mAddType, (int)num, status.attact, ref statusCal.attact);
                }
                break;
            case AttackAttributeType.apReflectHurtPer://增减反弹伤害11
                // These four stats take the amount in thousandths, so 150 becomes 0.15 before it
                // reaches SetAttribute.
                SetAttribute(mAddType, num * 0.001f, status.reflectHurt, ref statusCal.reflectHurt);
                break;
            case AttackAttributeType.resistControl://增减抗控制成功率12
                SetAttribute(mAddType, num * 0.001f, status.resistControl, ref statusCal.resistControl);
                break;
            case AttackAttributeType.apReduceHurt://增减免伤13
                SetAttribute(mAddType, num * 0.001f, status.reduceHurt, ref statusCal.reduceHurt);
                break;

            case AttackAttributeType.apCriticalRateCount://增减暴击率14
                SetAttribute(mAddType, num * 0.001f, status.critical, ref statusCal.critical);
                break;
            case AttackAttributeType.unattact://禁止攻击15
                // While isIgnoreControl is set, this flag can be neither set nor cleared. The same
                // holds for silent and chaos.
                if (statusCal.isIgnoreControl == false)
                {
                    if (num > 0)
                    {
                        statusCal.isUnAttact = true;
                    }
                    else
                    {
                        statusCal.isUnAttact = false;
                    }
                }
                break;
            case AttackAttributeType.ignoreDodge://目标无法进行闪避判定（不受 闪避率 2026影响）16
                // These toggles ignore mAddType and any control flags: a positive amount switches
                // them on, and anything else switches them off.
                if (num > 0)
                {
                    statusCal.isIgnoreDodge = true;
                }
                else
                {
                    statusCal.isIgnoreDodge = false;
                }
                break;
            case AttackAttributeType.immunityMagic://魔法免疫17
                if (num > 0)
                {
                    statusCal.isBuffimmunityMagic = true;
                }
                else
                {
                    statusCal.isBuffimmunityMagic = false;
                }
                break;

            case AttackAttributeType.god://神圣免疫18
                if (num > 0)
                {
                    statusCal.isGod = true;
                }
                else
                {
                    statusCal.isGod = false;
                }
                break;
            case AttackAttributeType.silent://沉默（技能失效-角色无法释放主动技能）19
                if (statusCal.isIgnoreControl == false)
                {
                    if (num > 0)
                    {
                        statusCal.isSilent = true;
                    }
                    else
                    {
                        statusCal.isSilent = false;
                    }
                }
                break;
            case AttackAttributeType.stun://被眩晕20
                // A stun is applied only when control, magic immunity and god are all off.
                // Clearing resets move speed to the base value, dropping any live speed buffs.
                if (statusCal.isIgnoreControl == false && statusCal.isBuffimmunityMagic == false && statusCal.isGod == false)
                {
                    if (num > 0)
                    {
                        statusCal.moveSpeed = 0f;
                        controller.animationControl.SetMoveSpeed();
                        statusCal.isStun = true;

                        if (controller.state == RState.run)
                            controller.SetNavMeshObstacle(true, Vector3.zero);
                    }
                    else
                    {
                        statusCal.isStun = false;
                        statusCal.moveSpeed = status.moveSpeed;
                        controller.isAttack = false;
                        controller.animationControl.SetMoveSpeed();
                        if (controller.state == RState.run)
                            controller.SetNavMeshObstacle(false, Vector3.zero);
                    }
                }
                else
                {
                    // When one of the immunities is on, a clear is still honoured, so a stun
                    // applied earlier can always be lifted.
                    if (num <= 0)
                    {
                        statusCal.isStun = false;
                        statusCal.moveSpeed = status.moveSpeed;
                        controller.isAttack = false;
                        controller.animationControl.SetMoveSpeed();
                        
                        if (controller.state == RState.run)
                            controller.SetNavMeshObstacle(false, Vector3.zero);
                    }
                }
                break;
            case AttackAttributeType.petrifaction://石化（角色无法进行任何攻击和移动）21
                // A clear always passes this gate, while applying needs all three immunities off.
                // Applying also sets isStun, so CanMove and CanAttack fail through both flags.
                if (num <= 0 || (statusCal.isIgnoreControl == false && statusCal.isBuffimmunityMagic == false && statusCal.isGod == false))
                {
                    if (num > 0)
                    {
                        controller.ResetAllSkill();
                        controller.isAttack = false;
                        controller.animationControl.mAnimation.Stop();
                        statusCal.moveSpeed = 0f;
                        controller.animationControl.SetMoveSpeed();
                        statusCal.isStun = true;
                        statusCal.isPetrifaction = true;

                        if (controller.mPlayEffect != null && controller.mPlayEffect.skin != null)
                        {
                            for (int j = 0; j < controller.mPlayEffect.skin.Length; j++)
                            {
                                for (int k = 0; k < controller.mPlayEffect.skin[j].materials.Length; k++)
                                {
                                    // Every material on every skin renderer gets the named shader.
                                    // The clear path puts back the matching entry of
                                    // originalShader by the same [j, k] indices.
                                    controller.mPlayEffect.skin[j].materials[k].shader = Shader.Find("Shader Forge/opacity Shader");
                                    Debug.Log(controller.mPlayEffect.skin[j] + " = " + controller.mPlayEffect.skin[j].materials[k].shader);
                                }
                            }
                        }
                        // The current clip is frozen at speed zero, and the obstacle is set
                        // whatever the state, unlike stun.
                        controller.animationControl.SetAnimPlaySpeed(controller.state,0);
                        controller.SetNavMeshObstacle(true, Vector3.zero);
                    }
                    else
                    {
                        // Clearing petrification also clears isStun, which ends a separate stun
                        // that was running at the same time.
                        statusCal.isStun = false;
                        statusCal.moveSpeed = status.moveSpeed;
                        statusCal.isPetrifaction = false;
                        controller.animationControl.SetMoveSpeed();
                        // The obstacle is released with the AI's target position rather than the
                        // zero vector the other effects pass.
                        controller.SetNavMeshObstacle(false, controller.ai.m_tarPos);
                        controller.skillId = 0;
                        if (controller.mPlayEffect != null && controller.mPlayEffect.skin != null)
                        {
                            for (int j = 0; j < controller.mPlayEffect.skin.Length; j++)
                            {
                                for (int k = 0; k < controller.mPlayEffect.skin[j].materials.Length; k++)
                                {
                                    controller.mPlayEffect.skin[j].materials[k].shader = controller.mPlayEffect.originalShader[j, k];
                                    Debug.Log(controller.mPlayEffect.skin[j] + " = " + controller.mPlayEffect.skin[j].materials[k].shader);
                                }
                            }
                        }

                        //播放对应状态动画
                        controller.animationControl.SetAnimPlaySpeed(controller.state, 1);
                        // When a skin change is active on the unit, its component resets that skin
                        // after the shaders are restored.
                        if (controller.status.statusCal.isChangeSkin)
                        {
                            SetLianJinShuShiHeroAtt setLian = controller.mPlayEffect.gameObject.GetComponent<SetLianJinShuShiHeroAtt>();
                            if (setLian)
                            {
                                setLian.RestChangeSkin();
                            }
                            setLian = null;
                        }
                        // The attack1 clip speed goes back to 1 even when another state is
                        // current, because the attack-speed branch may have changed it.
                        if (controller.state != RState.attack1)
                        {
                            controller.animationControl.SetAnimPlaySpeed(RState.attack1, 1);
                        }
                        controller.animationControl.RestAnimPlaySpeed();
                        controller.animationControl.mAnimation.Play();
                        if (GameManager.instrance.TypeRealTimeBattle())
                        {
                            // In real-time battle, the Controller's Syncing flag is turned off
                            // once the unit is free.
                            controller.Syncing = false;
                        }
                    }
                }
                break;
            case AttackAttributeType.chaos://混乱（角色无法释放主动技能）22
                if (statusCal.isIgnoreControl == false)
                {
                    if (num > 0)
                    {
                        statusCal.isChaos = true;
                    }
                    else
                    {
                        statusCal.isChaos = false;
                    }
                }
                break;
            case AttackAttributeType.ignorControl://忽视控制（忽略 增加移动时间和 增加移动速度）
                // Most control effects in this method check this flag: unmove, unattack, silent,
                // chaos, stun, petrification and slumber.
                if (num > 0)
                {
                    statusCal.isIgnoreControl = true;
                }
                else
                {
                    statusCal.isIgnoreControl = false;
                }
                break;
            case AttackAttributeType.undead://不死23
                if (num > 0)
                {
                    statusCal.isUnDead = true;
                }
                else
                {
                    statusCal.isUnDead = false;
                }
                break;
            case AttackAttributeType.largen://放大24
                if (num > 0)
                {
                    statusCal.isLargen = true;
                }
                else
                {
                    statusCal.isLargen = false;
                }
                break;
            case AttackAttributeType.revive://复活25
                // Both branches write the amount unchanged, so zero or a negative value also lands
                // in resurgenceLift.
                if (num > 0)
                {
                    controller.resurgenceLift = (int)num;
                }
                else
                {
                    controller.resurgenceLift = (int)num;
                }
                break;

            case AttackAttributeType.slumber://沉睡26
                // Same gate as petrification: applying needs all immunities off, while clearing
                // always runs and resets move speed to the base value.
                if (num <= 0 || (statusCal.isIgnoreControl == false && statusCal.isBuffimmunityMagic == false && statusCal.isGod == false))
                {
                    if (num > 0)
                    {
                        statusCal.moveSpeed = 0f;
                        controller.animationControl.SetMoveSpeed();
                        statusCal.isSlumber = true;

                        if (controller.state == RState.run)
                            controller.SetNavMeshObstacle(true, Vector3.zero);
                    }
                    else
                    {
                        statusCal.isSlumber = false;
                        statusCal.moveSpeed = status.moveSpeed;
                        controller.isAttack = false;
                        controller.animationControl.SetMoveSpeed();
                        if (controller.state == RState.run)
                            controller.SetNavMeshObstacle(false, Vector3.zero);
                    }
                }
                break;

            case AttackAttributeType.apParryRateCount://正面招架率数值（用自身概率增减抵挡机率）
                // A positive amount adds in thousandths, and any other amount restores base parry.
                // mAddType is ignored.
                if (num > 0)
                {
                    statusCal.parry += num * 1f * 0.001f;
                }
                else
                {
                    statusCal.parry = status.parry;
                }
                break;
            case AttackAttributeType.apAssimilateHurt://吸收伤害数值 （瞬时扣除）
                // A positive amount is added through SetAttribute; zero or a negative amount
                // restores the base value.
                if (num > 0)
                    SetAttribute(mAddType, num, status.assimilateHurt, ref statusCal.assimilateHurt);
                else
                    statusCal.assimilateHurt = status.assimilateHurt;
                break;

            case AttackAttributeType.attactDis://攻击距离
                // A positive amount sets the distance as an absolute value rather than adding to
                // it. The value is pushed to the first active skill of HSkill and to the
                // controller, so HSkill must hold at least one active skill.
                if (num > 0)
                {
                    statusCal.attactDis = (num);
                    GetComponent<HSkill>().activeSkill[0].allowAttackDistance = statusCal.attactDis;
                    controller.allowAttackDistabce = statusCal.attactDis;
                }
                else
                {
                    statusCal.attactDis = status.attactDis;
                    GetComponent<HSkill>().activeSkill[0].allowAttackDistance = statusCal.attactDis;
                    controller.allowAttackDistabce = status.attactDis;
                }
                break;

            case AttackAttributeType.sheep:
                if (num > 0)
                {
                    // Objects with these three names are never turned into sheep. For the rest,
                    // the model in use is hidden: the transform model if one is active, otherwise
                    // the model that mAnimation points to.
                    if (gameObject.name != "Model_JianTa@model_fight" && gameObject.name != "Model_JuMa@model_fight" && gameObject.name != "Model_BingYing@model_fight")
                    {
                        statusCal.isSheep = true;
                        if (!statusCal.isShapeshifting)
                        {
                            controller.animationControl.mAnimation.gameObject.SetActive(false);
                        }
                        else
                        {
                            shapeshiftingObj.SetActive(false);
                        }
                        controller.m_skillAction = null;
                        // If a sheep object is already held, it is returned to the pool, and a
                        // sheep is then taken from the pool again and shown.
                        if (Cinderella)
                        {
                            PoolManager.instrance.RecycleResource(Cinderella, false);
                            Cinderella = PoolManager.instrance.GetResource("ShanYang", controller.transform, controller.gameObject.layer);
                        }
                        else
                        {
                            Cinderella = PoolManager.instrance.GetResource("ShanYang", controller.transform, controller.gameObject.layer);
                        }
                        if (null != Cinderella)
                        {
                            Cinderella.GetComponent<SheepControl>().IsShowSheep(controller);
                        }
                        controller.SetNavMeshObstacle(true, Vector3.zero);
                        controller.isAttack = false;
                        // The ring object is hidden only outside the PVE and Copter modes, and
                        // only for Player-tagged units. DoSheepWakeUp shows it again under the
                        // same test.
                        if (!GameManager.instrance.TypePVE() && !GameManager.instrance.TypeCopter() && controller.gameObject.CompareTag("Player"))
                        {
                            if (null != controller.mGuangQuan)
                            {
                                controller.mGuangQuan.SetActive(false);
                            }
                        }
                        // The shadow child is looked up and hidden only when mYinYing is still
                        // unset.
                        if (controller.mYinYing == null)
                        {
                            controller.mYinYing = transform.FindChild("Plane_yinying").gameObject;
                            if (controller.mYinYing != null)
                            {
                                controller.mYinYing.SetActive(false);
                            }
                        }
                    }
                }
                else
                {
                    // The shadow comes back and DoSheepWakeUp runs only for unit types that could
                    // become sheep. The skin reset below runs for every unit.
                    if (gameObject.name != "Model_JianTa@model_fight" && gameObject.name != "Model_JuMa@model_fight" && gameObject.name != "Model_BingYing@model_fight")
                    {
                        if (controller.mYinYing != null)
                        {
                            controller.mYinYing.SetActive(true);
                        }
                        DoSheepWakeUp();
                    }
                    if (controller.status.statusCal.isChangeSkin)
                    {
                        SetLianJinShuShiHeroAtt setLian = controller.mPlayEffect.gameObject.GetComponent<SetLianJinShuShiHeroAtt>();
                        if (setLian)
                        {
                            setLian.RestChangeSkin();
                        }
                        setLian = null;
                    }
                }
                break;

            case AttackAttributeType.shapeshifting://变形
                if (num > 0)
                {
                    // Skills are reset and the own model is hidden and saved before the buff
                    // template's model_pic picks the pool resource to fetch.
                    controller.ResetAllSkill();
                    statusCal.isShapeshifting = true;
                    ownCinderella = controller.animationControl.mAnimation.gameObject;
                    ownCinderella.SetActive(false);
                    controller.m_skillAction = null;
                    string cinderellaModelName = XMLManager.GetbuffDSTplt(buffId).model_pic;
                    switch (cinderellaModelName)
                    {
                        default:
                            if (null == shapeshiftingObj)
                            {
                                shapeshiftingObj = PoolManager.instrance.GetResource(cinderellaModelName, transform, gameObject.layer);
                            }
                            break;
                    }
                    // The Controller's Animation and the idle, run, attack1 and death clips in
                    // animInfoList slots 0, 1, 2 and 5, plus the first active skill's clip, now
                    // come from the transform model. The end path reverses exactly these slots.
                    controller.animationControl.mAnimation = shapeshiftingObj.GetComponent<Animation>().animation;
                    controller.GetComponent<HAnimation>().animInfoList[0].mAnimClip = shapeshiftingObj.GetComponent<Animation>().GetClip("idle");
                    controller.GetComponent<HAnimation>().animInfoList[1].mAnimClip = shapeshiftingObj.GetComponent<Animation>().GetClip("run");
                    controller.GetComponent<HAnimation>().animInfoList[2].mAnimClip = shapeshiftingObj.GetComponent<Animation>().GetClip("attack1");
                    controller.GetComponent<HAnimation>().animInfoList[5].mAnimClip = shapeshiftingObj.GetComponent<Animation>().GetClip("death");

                    controller.GetComponent<HSkill>().activeSkill[0].mAnimClip = shapeshiftingObj.GetComponent<Animation>().GetClip("attack1");
                    controller.animationControl.RestAnimPlaySpeed();

                    controller.mPlayEffect = shapeshiftingObj.GetComponent<GetPlayActionEffect>();
                    // While the sheep is shown, the transform model stays hidden. DoSheepWakeUp
                    // later shows it because isShapeshifting is then true.
                    if (!controller.status.statusCal.isSheep)
                    {
                        shapeshiftingObj.SetActive(true);
                        controller.isAttack = false;
                        if (GameManager.instrance.TypeRealTimeBattle())
                        {
                            controller.m_RecordAttackTime = 0;
                        }
                        // The unit restarts in run if its NavMeshAgent is enabled, and in idle
                        // otherwise. The end path and DoSheepWakeUp choose the same way.
                        if (controller.nav.enabled)
                        {
                            controller.state = RState.run;
                        }
                        else
                        {
                            controller.state = RState.idle;
                        }
                        controller.animationControl.PlayAnimation();
                    }
                    else
                    {
                        shapeshiftingObj.SetActive(false);
                    }
                }
                else
                {
                    // Ending a transform does nothing if none is active or the unit has no life
                    // left, so its clips stay on the transform model.
                    if (!statusCal.isShapeshifting || statusCal.life <= 0)
                    {
                        return;
                    }
                    statusCal.isShapeshifting = false;
                    shapeshiftingObj.SetActive(false);
                    controller.GetComponent<HAnimation>().animInfoList[0].mAnimClip = ownCinderella.GetComponent<Animation>().GetClip("idle");
                    controller.GetComponent<HAnimation>().animInfoList[1].mAnimClip = ownCinderella.GetComponent<Animation>().GetClip("run");
                    controller.GetComponent<HAnimation>().animInfoList[2].mAnimClip = ownCinderella.GetComponent<Animation>().GetClip("attack1");
                    controller.GetComponent<HAnimation>().animInfoList[5].mAnimClip = ownCinderella.GetComponent<Animation>().GetClip("death");

                    controller.GetComponent<HSkill>().activeSkill[0].mAnimClip = ownCinderella.GetComponent<Animation>().GetClip("attack1");
                    controller.GetComponent<HAnimation>().mAnimation = ownCinderella.GetComponent<Animation>().animation;
                    ownCinderella.SetActive(true);
                    controller.ResetAllSkill();
                    controller.animationControl.RestAnimPlaySpeed();

                    if (controller.nav.enabled)
                    {
                        controller.state = RState.run;
                    }
                    else
                    {
                        controller.state = RState.idle;
                    }
                    DebugTool.Log(string.Format(" 播放动画 {0}    state == {1}     life == {2}", statusCal.uId, controller.state, statusCal.life));
                    // The animation restarts only if the unit is neither petrified nor stunned,
                    // since those effects keep it frozen.
                    if (!statusCal.isPetrifaction && !statusCal.isStun)
                    {
                        //播放对应状态动画
                        controller.animationControl.AnimationPlayOver();
                        if (GameManager.instrance.TypeRealTimeBattle())
                        {
                            controller.m_RecordAttackTime = 0;
                        }
                        controller.animationControl.PlayAnimation();
                    }
                    // Effects, shaders and attack distance are taken back from the own model after
                    // the clips are restored.
                    controller.mPlayEffect = ownCinderella.GetComponent<GetPlayActionEffect>();
                    controller.RecoverShader();
                    controller.SetAllowAttackDistance(RState.attack1);
                }
                break;
            case AttackAttributeType.hyalinize://透明
                if (num > 0)
                {
                    // Every skin material is switched to the gray shader on a positive amount and
                    // back to originalShader otherwise. isHyalinize is not changed here.
                    for (int j = 0; j < controller.mPlayEffect.skin.Length; j++)
                    {
                        for (int k = 0; k < controller.mPlayEffect.skin[j].materials.Length; k++)
                        {
                            controller.mPlayEffect.skin[j].materials[k].shader = Shader.Find("Custom/Gray");
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < controller.mPlayEffect.skin.Length; j++)
                    {
                        for (int k = 0; k < controller.mPlayEffect.skin[j].materials.Length; k++)
                        {
                            controller.mPlayEffect.skin[j].materials[k].shader = controller.mPlayEffect.originalShader[j, k];
                        }
                    }
                }
                break;
            case AttackAttributeType.isInterimHpMax:
                // A negative amount scales both max and current life by 1 + num/1000 and remembers
                // num. For example, max 1000 and current 800 with -200 become 800 and 640.
                if (num < 0)
                {
                    recordValue = num;
                    statusCal.isInterimHpMax = true;
                    status.life = (int)(status.life * 1f * (1 + num / 1000f));
                    statusCal.life =(int)(statusCal.life * 1f * (1 + num / 1000f));
                }
                else
                {
                    statusCal.isInterimHpMax = false;
                    // Any amount of zero or more divides by the remembered factor, so 800 and 640
                    // return to 1000 and 800, capped at max. Integer truncation can lose a point,
                    // and a second shrink overwrites recordValue, so only the last factor is
                    // undone.
                    float value = 1 + recordValue / 1000f;
                    status.life = (int)(status.life * 1f  / value);
                    statusCal.life = (int)(statusCal.life * 1f / value);
                    if (statusCal.life >= status.life)
                    {
                        statusCal.life = status.life;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// 更新属性
    /// </summary>
    public void UpdateOtherStatus() {
        // Refills the live values from the base, but only when statusCal.life is at or below zero.
        CalculateAttribute(status);
    }

    public bool CanMove() {
        // Movement is blocked by stun, petrification, chaos, sheep or slumber. isUnMove is not
        // part of this check.
        return !statusCal.isStun && !statusCal.isPetrifaction && !statusCal.isChaos && !statusCal.isSheep && !statusCal.isSlumber;
    }
    
    public bool CanAttack() {
        // Same five flags as CanMove. isUnAttact and isSilent are not read here.
        return !statusCal.isStun && !statusCal.isPetrifaction && !statusCal.isChaos && !statusCal.isSheep && !statusCal.isSlumber;
    }

    /// <summary>
    /// 移动速度改变影响动画速度
    /// </summary>
    private void SetAnimationPlaySpeed() {
        // Lets the animation controller read the current live move speed.
        controller.animationControl.SetMoveSpeed();
    }
    /// <summary>
    /// 除去血量和盾的属性计算
    /// </summary>
    private void CalculateAttribute(Attribute mstatus) {
        // Nothing happens while the live unit has life left, so a loader call on a living unit
        // keeps its buffs. Only a fresh or dead set is refilled.
        if (statusCal.life <= 0) {
            statusCal.heroId = mstatus.heroId;
            statusCal.heroStar = mstatus.heroStar;
            statusCal.heroLv = mstatus.heroLv;
            statusCal.heroQuality = mstatus.heroQuality;

            //防止属性累加
            statusCal.type = mstatus.type;
            statusCal.moveSpeed = mstatus.moveSpeed;

            // Boss-layer units of the enemy-teammates AI type take their starting life from the
            // game manager in union-boss or relic-war battles. status.life is not changed here.
            if (GameManager.instrance.unionBossLv > 0)
            {
                statusCal.life = controller.ai.type == AIType.EnemyTeammates && gameObject.layer == LayerMask.NameToLayer("Boss") ? GameManager.instrance.unionBossHp : mstatus.life;
            }
            else if (GameManager.instrance.TypeRelicWar())
            {
                statusCal.life = controller.ai.type == AIType.EnemyTeammates && gameObject.layer == LayerMask.NameToLayer("Boss") ? GameManager.instrance.relicwarBossHp : mstatus.life;
            }
            else
            {
                statusCal.life = mstatus.life;
            }
            statusCal.attact = mstatus.attact;
            statusCal.armor = mstatus.armor;
            statusCal.arp = mstatus.arp;
            statusCal.hit = mstatus.hit;
            statusCal.dodge = mstatus.dodge;
            statusCal.critical = mstatus.critical;
            statusCal.criticalHurt = mstatus.criticalHurt;
            statusCal.parry = mstatus.parry;
            statusCal.attackFreq = mstatus.attackFreq;

            statusCal.tenacity = mstatus.tenacity;
            statusCal.restore = mstatus.restore;
            statusCal.reduceHurt = mstatus.reduceHurt;
            statusCal.hitHestore = mstatus.hitHestore;
            statusCal.resistControl = mstatus.resistControl;
            statusCal.filchLife = mstatus.filchLife;
            statusCal.reflectHurt = mstatus.reflectHurt;

            statusCal.assimilateHurt = mstatus.assimilateHurt;
            statusCal.attactDis = mstatus.attactDis;
            statusCal.attackType = mstatus.attackType;

            // Every control and result flag is cleared on refill. isResurgence and isInterimHpMax
            // are not in this list and keep their values.
            statusCal.isStun = false;
            statusCal.isChaos = false;
            statusCal.isUnAttact = false;
            statusCal.isSilent = false;
            statusCal.isUnMove = false;
            statusCal.isPetrifaction = false;
            statusCal.isBuffimmunityMagic = false;
            statusCal.isGod = false;

            statusCal.isUnDead = false;

            statusCal.isIgnoreDodge = false;

            statusCal.isIgnoreCritical = false;

            statusCal.isIgnoreParry = false;
            statusCal.isIgnoreMagicMmmunity = false;
            statusCal.isIgnoreDisregardHit = false;
            statusCal.isIgnoreAbnormalState = false;
            statusCal.isIgnoreControl = false;
            statusCal.isCritical = false;
            statusCal.isParry = false;
            statusCal.isDodge = false;
            statusCal.isHit = false;
            
            statusCal.isUseResurgence = false;
            statusCal.isLargen = false;
            statusCal.isSlumber = false;
            statusCal.isSheep = false;
            statusCal.isShapeshifting = false;
            statusCal.isHyalinize = false;
            statusCal.isChangeSkin = false;
            statusCal.isBottonAttack = false;
            
            // skillList and soulMark are assigned from the base rather than rebuilt.
            statusCal.skillList = mstatus.skillList;
            statusCal.playerId = mstatus.playerId;
            statusCal.uId = mstatus.uId;
            statusCal.site = mstatus.site;
            statusCal.soulMark = mstatus.soulMark;
            // A zero attack soul level with a non-zero type sets the type to 10, and a zero
            // defense soul level sets the defense type to 20, whatever it was.
            if (statusCal.soulMark.attackSoulLv == 0 && statusCal.soulMark.soulAttackType != 0)
            {
                statusCal.soulMark.soulAttackType = 10;
            }
            if (statusCal.soulMark.defenseSoulLv == 0)
            {
                statusCal.soulMark.soulDefenseType = 20;
            }
        }
    }
    /// <summary>
    /// 除去血量和盾的属性计算
    /// </summary>
    private void SetAttribute(AddType mAddType, float num, float initAttribute, ref float changeAttribute) {
        // A plus call always adds, even zero. Any other add type adds a non-zero amount, and zero
        // means restore to initAttribute.
        if ((int)mAddType == (int)AddType.plus) {
            changeAttribute = changeAttribute + num;
        }
        else {
            if (num != 0) {
                changeAttribute = changeAttribute + num;
            }
            else {
                changeAttribute = initAttribute;
            }
        }
    }

    /// <summary>
    /// Integer twin of the float version, used for attack so live attack stays whole.
    /// </summary>
    private void SetAttribute(AddType mAddType, int num, int initAttribute, ref int changeAttribute) {
        if ((int)mAddType == (int)AddType.plus) {
            changeAttribute = changeAttribute + num;
        }
        else {
            if (num != 0) {
                changeAttribute = changeAttribute + num;
            }
            else {
                changeAttribute = initAttribute;
            }
        }
    }
    /// <summary>
    /// 消除变羊
    /// </summary>
    public void DoSheepWakeUp() {
        // After a transform, mAnimation points at the transform model, so this line shows
        // whichever model is current.
        controller.animationControl.mAnimation.gameObject.SetActive(true);
        statusCal.isSheep = false;
        if (Cinderella)
        {
            PoolManager.instrance.RecycleResource(Cinderella, false);
            Cinderella = null;
        }
        // The model is shown again, or the transform model if one is active, so a transform that
        // started during the sheep effect appears now.
        if (!statusCal.isShapeshifting)
        {
            controller.animationControl.mAnimation.gameObject.SetActive(true);
        }
        else
        {
            shapeshiftingObj.SetActive(true);
        }
        // State, skills and animation are reset only for a unit that is not dead and has life
        // left. A petrified unit is set to idle whatever its navigation.
        if (!controller.isDeath && controller.status.statusCal.life > 0)
        {
            if (!controller.status.statusCal.isPetrifaction)
            {
                if (controller.nav.enabled)
                {
                    controller.state = RState.run;
                }
                else
                {
                    controller.state = RState.idle;
                }
            }
            else
            {
                controller.state = RState.idle;
            }
            controller.ResetAllSkill();
            controller.isAttack = false;
            //播放对应状态动画

            DebugTool.Log(string.Format(" 播放动画 {0}    state == {1}     life == {2}", statusCal.uId, controller.state, statusCal.life));
            // The attack timer is reset here only outside real-time battle, the opposite of the
            // transform branches.
            if (!GameManager.instrance.TypeRealTimeBattle())
            {
                controller.m_RecordAttackTime = 0;
            }
            // Clip speeds return to 1 and play restarts unless petrification or stun still holds
            // the unit.
            if (!statusCal.isPetrifaction && !statusCal.isStun)
            {
                controller.animationControl.SetAnimPlaySpeed(controller.state, 1);
                if (controller.state != RState.attack1)
                {
                    controller.animationControl.SetAnimPlaySpeed(RState.attack1, 1);
                }
                controller.animationControl.AnimationPlayOver();
                controller.animationControl.PlayAnimation();
            }
            if (!GameManager.instrance.TypePVE() && !GameManager.instrance.TypeCopter() && controller.gameObject.CompareTag("Player"))
            {
                if (null != controller.mGuangQuan)
                {
                    controller.mGuangQuan.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 获取当前血量百分比
    /// </summary>
    /// <returns></returns>
    public float GetLifePercentage()
    {
        // Live life over base life, so 640 of 800 gives 0.8. A zero base life makes the float
        // division return infinity or NaN instead of throwing.
        float lifePer = 1.0f * statusCal.life / (1f * status.life);
        return lifePer;
    }
}
