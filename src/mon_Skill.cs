/*
 * Drives a battle character model's skill visuals and nearby-enemy detection, with two small
 * helpers for effect lifetime and chain contacts. GetPlayActionEffect reads CreateEffect and
 * Controller from its parent in Start, whitens or swaps skin materials, then either finds a
 * ModelDragController in the hall or calls Init, which sets the layer mask and radius that
 * CheckSphere uses every 25 frames to feed the controller's hatred list. Its public methods take
 * an int or nothing and mostly forward to the controller, CreateEffect or battle singletons, and
 * most return early while UIManager.instance exists. Paired methods share state through statusCal
 * flags (isLoopBackAttack with isNoRunBack, and isLoopPgAttack), and through parenObj and timed
 * Invoke calls by method name. HideEffectObj returns its own object to the pool hideTime seconds
 * after being enabled, and HookTrigger forwards trigger contacts from other-tagged colliders to
 * MeshStrength.ContactEnemy.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Must sit on a child of the object carrying CreateEffect and Controller, because Start reads both
/// through transform.parent and would throw with no parent.
/// </summary>
public class GetPlayActionEffect : MonoBehaviour
{
    [HideInInspector]
    public CreateEffect mCreaatEffect;
    [HideInInspector]
    public Controller m_controller;
    public float EventTime;
    
    private GameObject langRenObj;
    private Material[] mMaterial;
    /// <summary>
    /// SetMoveAciont stores the parent object here and SetEMolieShouDeathEffect stores a child
    /// effect, and both assign only when null, so whichever runs first decides what it holds.
    /// </summary>
    private GameObject parenObj;
    private Vector3 m_MovePP;
    [HideInInspector]
    public SphereCollider sphereCollider;
    private ModelDragController modelDragController;

    public SkinnedMeshRenderer[] skin;//Use the child skin array let perform new shader process
    /// <summary>
    /// Indexed by renderer position j when it holds five or fewer entries, otherwise matched
    /// against material names.
    /// </summary>
    public Material[] m_SkinMater;//Use the child skin array corresponding to the new material
    /// <summary>
    /// Set to 20 only inside Init's battle branch; otherwise it stays 0 and mask stays empty, so
    /// OverlapSphere finds nothing.
    /// </summary>
    private float range;
    private LayerMask mask;
    #region Summon
    private List<GameObject> effectObjList = new List<GameObject>();
    #endregion

    [HideInInspector]
    public Shader[,] originalShader = new Shader[100,100];
    [HideInInspector]
    public float moveSpeed = 120.0f;
    [HideInInspector]
    public float minDistance = 3.8f;
    /// <summary>
    /// Slot 0 is the normal attack1 clip and slot 1 the one swapped in by SetJuMoWuYi_SkillEffect,
    /// so at least two entries are needed.
    /// </summary>
    public AnimationClip[] mAttack1Clip; //局末武义挂载的两种不同的技能动作

    #region
    /// <summary>
    /// Walks every material slot of every child SkinnedMeshRenderer and picks one of three cases:
    /// no UI with a controller, no UI without a controller, or the map panel; any other UI state
    /// leaves materials alone.
    /// </summary>
    void Start()
    {
        mCreaatEffect = transform.parent.gameObject.GetComponent<CreateEffect>();
        m_controller = transform.parent.gameObject.GetComponent<Controller>();
        skin = transform.GetComponentsInChildren<SkinnedMeshRenderer>();
        if (skin.Length != 0)
        {
            for (int j = 0; j < skin.Length; j++)
            {
                for (int i = 0; i < skin[j].materials.Length; i++)
                {
                    if (null == UIManager.instance)
                    {
                        if (null != m_controller)
                        {
                            // Registers this component on the controller; it is reassigned once
                            // per material slot, which is harmless.
                            m_controller.mPlayEffect = this;
                            originalShader[j,i] = skin[j].materials[i].shader;

                            // Summoned units keep their material colour; other units get _Color
                            // forced to white.
                            if (m_controller.ai.type != AIType.Sumon)
                            {
                                if (skin[j].materials[i].HasProperty("_Color"))
                                {
                                    if (skin[j].materials[i].color != Color.white)
                                        skin[j].materials[i].SetColor("_Color", Color.white);
                                    else
                                        continue;
                                }
                            }
                            
                        }
                        else
                        {
                            //init shader
                            if (j < m_SkinMater.Length)
                            {
                                // With more than five materials, each slot is matched by name
                                // using Contains, which also matches names that carry a suffix
                                // such as Unity's " (Instance)"; the j < Length check above
                                // protects the direct m_SkinMater[j] lookup below.
                                if (m_SkinMater.Length > 5)
                                {
                                    for (int m = 0; m < m_SkinMater.Length; m++)
                                    {
                                        if (skin[j].materials[i].name.Contains(m_SkinMater[m].name))
                                        {
                                            // Assigning .material replaces only the renderer's
                                            // first slot, whatever slot i matched.
                                            skin[j].material = m_SkinMater[m];

                                            if (skin[j].materials[i].HasProperty("_Color"))
                                            {
                                                if (skin[j].materials[i].color != Color.white)
                                                    skin[j].materials[i].SetColor("_Color", Color.white);
                                                else
                                                    continue;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    skin[j].material = m_SkinMater[j];

                                    if (skin[j].materials[i].HasProperty("_Color"))
                                    {
                                        if (skin[j].materials[i].color != Color.white)
                                            skin[j].materials[i].SetColor("_Color", Color.white);
                                        else
                                            continue;
                                    }
                                }
                                
                            }

                        }
                        
                    }
                    else if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_MapPanel)
                    {
                        // Map panel previews record shaders the same way as battle models.
                        originalShader[j, i] = skin[j].materials[i].shader;

                        if (skin[j].materials[i].HasProperty("_Color"))
                        {
                            // Because continue skips the rest of the loop body, a material that is
                            // already white also skips the light probe line below.
                            if (skin[j].materials[i].color != Color.white)
                                skin[j].materials[i].SetColor("_Color", Color.white);
                            else
                                continue;
                        }
                        // The GetComponent call returns skin[j] itself.
                        skin[j].GetComponent<SkinnedMeshRenderer>().useLightProbes = false;
                    }

                }
            }
        }

        // A missing GameManager is treated like the hall, so preview scenes only look up the drag
        // controller on this object or a parent.
        if (null == GameManager.instrance || GameManager.instrance.state == GameState.Hall)
        {
            modelDragController = GetComponent<ModelDragController>();
            if (null == modelDragController)
            {
                modelDragController = GetComponentInParent<ModelDragController>();
            }
        }
        else//战斗场景
        {
            Init();

        }

    }
    #endregion

    #region
    /// <summary>
    /// Only AI runs and real-time battles choose the level model, mask and range; CheckSphere runs
    /// at the end in every case, and GameManager.instrance must exist here.
    /// </summary>
    public void Init()
    {
        if (GameManager.instrance.AIRun() || GameManager.instrance.TypeRealTimeBattle())
        {

            #region Show level model
            // Any instance id other than 999999 picks a break level per hero; 999999 always shows
            // level 5.
            if (GameManager.instrance.instanceId != 999999)
            {
                if (null != m_controller && XMLManager.armyDS.HasTemplate((int)m_controller.status.status.heroId))
                {
                    ArmyInfo mArmyInfo = new ArmyInfo();
                    //select leve
                    if (m_controller.gameObject.CompareTag("Player") && GameManager.armyDic.ContainsKey((int)m_controller.status.status.heroId))
                    {

                        // A player-tagged hero with uId 0 gets level 5 without reading armyDic.
                        if (m_controller.status.status.uId == 0)//npc
                        {
                            mArmyInfo.breakNum = 5;
                        }
                        else
                        {
                            mArmyInfo = GameManager.armyDic[(int)m_controller.status.status.heroId];
                        }
                    }
                    else if (GameManager.ladderFightArmyDic.ContainsKey((int)m_controller.status.status.heroId))
                    {
                        // Ladder fights reuse the hero level as the break number.
                        mArmyInfo.breakNum = GameManager.ladderFightArmyDic[(int)m_controller.status.status.heroId].heroLv;
                    }
                    else
                        mArmyInfo.breakNum = 5;
                    //Set different breakthroug level hom changes
                    if (null != mArmyInfo && null != GetComponent<SelectLeveArmy>())
                    {
                        GetComponent<SelectLeveArmy>().SetShowLvModel(mArmyInfo.breakNum);
                    }

                }
            }
            else
            {
                if (null != m_controller && XMLManager.armyDS.HasTemplate((int)m_controller.status.status.heroId) && null != GetComponent<SelectLeveArmy>())
                {
                    GetComponent<SelectLeveArmy>().SetShowLvModel(5);
                }
            }
            

            #endregion

            // Shift binds tighter than |, so this is (1 << Enemy) | (1 << Boss); for layers 9 and
            // 10 the mask is 512 | 1024 = 1536.
            if(!transform.parent.CompareTag("Enemy"))
            {
                mask = 1 << LayerMask.NameToLayer("Enemy") | 1 << LayerMask.NameToLayer("Boss");
            }
            else
            {
                mask = 1 << LayerMask.NameToLayer("Hero");
            }
            range = 20;
        }
        CheckSphere();
    }
    #endregion

    #region 
    void Update()
    {
        // Runs on every 25th frame, about 2.4 times a second at 60 fps.
        if (null != m_controller && Time.frameCount % 25 == 0)
        {
            CheckSphere();
        }
    }
    #endregion

    #region 
    /// <summary>
    /// Check enemy
    /// </summary>
    private void CheckSphere()
    {
        if (null == m_controller || m_controller.isDeath)
        {
            return;
        }
        // Healer AI types never collect targets through this scan.
        if (m_controller.ai.type == AIType.Cure || m_controller.ai.type == AIType.EnemyCure)
        {
            return;
        }
        if (null != BattleManager.instrance && BattleManager.instrance.state == BattleState.NONE)
        {

            // Each overlapping collider is passed on, so an object with several colliders in range
            // is added once per collider.
            Collider[] cs = Physics.OverlapSphere(m_controller.transform.position, range, mask);
            for (int i = 0; i.CompareTo(cs.Length) < 0; i++)
            {
                m_controller.AddInHatred(cs[i].gameObject, 0);
            }
        }

    }
    #endregion

    #region  Recyle summn object
    public void RecycleFx()//Recyle summn object
    {

        // Only active entries go back to the pool, but Clear runs afterwards, so inactive ones are
        // dropped from the list too.
        if (effectObjList.Count != 0)
        {
            for (int i = 0; i.CompareTo(effectObjList.Count) < 0; i++)
            {
                if (null != effectObjList[i] && effectObjList[i].activeSelf)
                {
                    PoolManager.instrance.RecycleResource(effectObjList[i], false);
                }
            }
            effectObjList.Clear();
        }

    }
    #endregion

    #region Play skill effect
    public void PlayAttackEffect(int index)
    {
        // Skill effects are suppressed whenever any UIManager exists, not only in particular
        // panels.
        if (null != UIManager.instance)
        {
            return;
        }
        mCreaatEffect.PlayActionEffect(index);
    }
    #endregion

    #region End playing role's skill action
    public void AnimationPlayEnd()
    {
        // Unlike Start, this dereferences GameManager.instrance without a null check.
        if (GameManager.instrance.state == GameState.Hall)
        {
            return;
        }
        if (null != UIManager.instance)
        {
            return;
        }
        m_controller.animationControl.AnimationPlayOver();
    }
    #endregion

    #region Pause a skill action
    /// <summary>
    /// Pause a skill action
    /// </summary>
    public void PauseAinimation(int type)
    {
        if (null != UIManager.instance)
        {
            return;
        }
        // Needs a MeshStrength on this object; the pause is skipped while its chain is triggered.
        if (false == GetComponent<MeshStrength>().isTrigger)
        {
            m_controller.PauseAnimation(type);
        }
    }
    #endregion

    #region Reserved animation when hero have a skill action when he/she died(Fly, ...)
    public void SetDeathLateAction(int type)
    {
        if (null != UIManager.instance)
        {
            return;
        }
        // Only a resurrecting unit outside a union boss fight is paused with the given type and
        // then, one second later, StartPlayAnimation calls PauseAnimation(1).
        if (true == m_controller.status.statusCal.isResurgence && 0 == GameManager.instrance.unionBossId)
        {
            if (null != m_controller)
            {
                m_controller.PauseAnimation(type);
            }
            Invoke("StartPlayAnimation", 1.0f);
        }
    }
    #endregion

    #region 
    /// <summary>
    /// Skill interval time
    /// </summary>
    /// <param name="speed"></param>
    public void SetAnimationSpeed(int speed)
    {
        // The flag is set before PauseAnimation receives the speed value.
        m_controller.status.statusCal.isBottonAttack = true;
        m_controller.PauseAnimation(speed);

        //Hero shadow hide
        if(null == m_controller.mYinYing)
        {
            // The shadow is looked up and hidden only when it is not yet cached; later calls leave
            // its active state unchanged.
            m_controller.mYinYing = m_controller.transform.FindChild("Plane_yinying").gameObject;
            if(null != m_controller.mYinYing)
            {
                m_controller.mYinYing.SetActive(false);
            }
            
        }
    }
    #endregion

    #region Effect to follow loop before call fax
    /// <summary>
    /// Effect to follow loop before call fax
    /// </summary>
    public void PlayLoopBackAttackEffect(int index)
    {
        if (null != UIManager.instance)
        {
            return;
        }
        // Both flags must be false; setting them here blocks repeat effects until SetLoopRunAnim
        // clears them.
        if (false == m_controller.status.statusCal.isLoopBackAttack && false == m_controller.status.statusCal.isNoRunBack)
        {
            m_controller.status.statusCal.isLoopBackAttack = true;
            m_controller.status.statusCal.isNoRunBack = true;
            mCreaatEffect.PlayActionEffect(index);
        }
    }
    #endregion

    #region  Hero loop before call fax
    public void SetLoopRunAnim()
    {
        // While both loop flags hold and the target is active, the nav agent is re-enabled once
        // with a move to the target and the animation is rewound so it repeats; otherwise both
        // flags are cleared and the unit faces the target.
        if (m_controller.status.statusCal.isLoopBackAttack)
        {
            if (m_controller.status.statusCal.isNoRunBack && null != m_controller.target && m_controller.target.activeSelf)
            {
                if (false == m_controller.nav.enabled)
                {
                    m_controller.nav.enabled = true;
                    m_controller.MoveFixedPoint(m_controller.target.transform.position);
                }
                m_controller.animationControl.mAnimation.Rewind();
            }
            else
            {
                m_controller.status.statusCal.isLoopBackAttack = false;
                m_controller.status.statusCal.isNoRunBack = false;
                if (null != m_controller.target)
                {
                    m_controller.transform.LookAt(m_controller.target.transform);
                    // Zeroing x after LookAt removes any pitch, so a target higher or lower than
                    // the unit does not tilt it.
                    m_controller.transform.eulerAngles = new Vector3(0, m_controller.transform.eulerAngles.y, m_controller.transform.eulerAngles.z);
                }
            }
        }
        else
        {
            m_controller.status.statusCal.isLoopBackAttack = false;
            m_controller.status.statusCal.isNoRunBack = false;
            if (null != m_controller.target)
            {
                m_controller.transform.LookAt(m_controller.target.transform);
                m_controller.transform.eulerAngles = new Vector3(0, m_controller.transform.eulerAngles.y, m_controller.transform.eulerAngles.z);
            }
        }
    }
    #endregion

    #region  play animation reload
    /// <summary>
    /// play animation reload
    /// </summary>
    void StartPlayAnimation()
    {
        // Called by name through Invoke in SetDeathLateAction, so renaming it silently breaks that
        // delay.
        m_controller.PauseAnimation(1);
    }
    #endregion


    #region  Change langRen shader effect
    public void SetLangRenMatetilShader(int index)
    {
        if (GameManager.instrance.state == GameState.Hall)
        {
            return;
        }
        // Needs a child named CH_PC_LangWang, and its renderer must have at least two material
        // slots because slot 1 is changed.
        langRenObj = transform.FindChild("CH_PC_LangWang").gameObject;
        if (langRenObj)
        {
            mMaterial = langRenObj.GetComponent<SkinnedMeshRenderer>().materials;
        }

        // Index 0 sets the ghost shader, 1 the cutout shader, and any other value changes nothing.
        if (index == 0)
        {
            mMaterial[1].shader = Shader.Find("long/ghost");
        }
        else if (index == 1)
        {
            mMaterial[1].shader = Shader.Find("Unlit/Transparent Cutout");
        }
    }
    #endregion

    #region  Dark cultivation after use of skills played last action
    /// <summary>
    /// Called each frame through MyBattleTool after SetMoveAciont registers it, and it unregisters
    /// itself on arrival or when the target is gone.
    /// </summary>
    private void MovingAction()
    {

        if (m_controller.target)
        {
            m_MovePP = m_controller.target.transform.position;
            if (Vector3.Distance(parenObj.transform.position, m_MovePP) > minDistance)
            {
                // Translate moves along the parent's own forward axis, not toward the target, so
                // the path relies on the current facing; with the target 10 units ahead it takes
                // four 2-unit steps to get within 3.8.
                parenObj.transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed);
                m_controller.isSkillMove = true;
            }
            else
            {
                MyBattleTool.RemoveGameDelegate(MovingAction);
                m_controller.isSkillMove = false;
            }
        }
        else
        {
            MyBattleTool.RemoveGameDelegate(MovingAction);
        }

    }

    /// <summary>
    /// Dark cultivation after use of skills played last action
    /// </summary>
    public void SetMoveAciont()
    {
        if (GameManager.instrance.state == GameState.Hall)
        {
            return;
        }
        // The parent and its controller are cached on the first call only.
        if (parenObj == null)
        {
            parenObj = gameObject.transform.parent.gameObject;
            m_controller = parenObj.GetComponent<Controller>();
        }
        MyBattleTool.AddInGameDelegate(MovingAction);

    }
    #endregion

    #region My development-Raise to a high level
    /// <summary>
    /// when end the skill screen midnight
    /// </summary>
    public void SetSceenBlack()
    {
        if (GameManager.instrance.state == GameState.Hall)
        {
            return;
        }
        if (null != UIManager.instance)
        {
            return;
        }
        // Only when the mask option is on does BattleControl end the skill for this controller.
        if (GameManager.instrance.isOpenMask)
        {
            BattleControl.instrance.OverSkill(m_controller);
        }
    }
    #endregion

    #region
    public void SetEMolieShouDeathEffect(int index)
    {
        //FX_EMoLieShou_Death
        if (parenObj == null)
        {
            parenObj = transform.FindChild("FX_EMoLieShou_Death").gameObject;
        }
        // Index 0 shows the death effect; any other value hides it.
        bool isTrue = (index == 0 ? true : false);
        parenObj.SetActive(isTrue);
    }
    #endregion

    #region
    /// <summary>
    /// Dark cultivation black screen
    /// </summary>
    public void AbyBossPlayEnd()
    {
        if (GameManager.instrance.state == GameState.Hall)
        {
            return;
        }
        if (null != UIManager.instance)
        {
            return;
        }
        // Ending the animation comes first, then PVE control and the camera are reopened.
        m_controller.animationControl.AnimationPlayOver();
        BattleManager.instrance.PVEOpenControlle();
        CameraControl.instrance.Open = true;
    }
    #endregion

    #region Juemowuyi
    public void SetJuMoWuYi_SkillEffect()
    {
        if(true != m_controller.status.statusCal.isLoopPgAttack)
        {
            m_controller.status.statusCal.isLoopPgAttack = true;
        }
        // Only a skill whose first self buff is non-zero swaps the clip; with no such buff the
        // flag stays set and nothing here clears it.
        if (XMLManager.baseSkilldetailedDS.HasTemplate(m_controller.skillId))
        {
            T_base_skilldetailed_Template skilldetailedTemplate = XMLManager.GetSkilldetailedDSTplt(m_controller.skillId);
            if (skilldetailedTemplate.mybuff.Count > 0 && 0 != skilldetailedTemplate.mybuff[0])
            {
                m_controller.GetComponent<HAnimation>().animInfoList[2].mAnimClip = mAttack1Clip[1];
                m_controller.GetComponent<HSkill>().activeSkill[0].mAnimClip = mAttack1Clip[1];
                // Removing and re-adding under the same name makes the existing attack1 state play
                // the new clip.
                m_controller.animationControl.mAnimation.RemoveClip("attack1");
                m_controller.animationControl.mAnimation.AddClip(mAttack1Clip[1], "attack1");
                float duration = XMLManager.GetbuffDSTplt(skilldetailedTemplate.mybuff[0]).duration;
                // With a buff duration of 5, the alternate clip is used for 5 seconds before
                // SetLoopPgAttackFlag restores slot 0.
                Invoke("SetLoopPgAttackFlag", duration);
            }
        }
    }

    public void SetJuMoWuYi_PgEffect(int index)
    {
        if(null != UIManager.instance)
        {
            return;
        }
        // Index 0 plays only outside the loop and positive indexes only inside it, so during the
        // loop index 2 plays and index 0 does not; negative indexes never play.
        if(false == m_controller.status.statusCal.isLoopPgAttack && 0 == index)
        {
            mCreaatEffect.PlayActionEffect(index);
        }
        else if (m_controller.status.statusCal.isLoopPgAttack && 0 < index)
        {
            mCreaatEffect.PlayActionEffect(index);
        }
    }

    /// <summary>
    /// Invoked by name after the buff duration; it undoes the three clip swaps and restarts the
    /// animation.
    /// </summary>
    private void SetLoopPgAttackFlag()
    {
        m_controller.status.statusCal.isLoopPgAttack = false;
        m_controller.GetComponent<HAnimation>().animInfoList[2].mAnimClip = mAttack1Clip[0];
        m_controller.GetComponent<HSkill>().activeSkill[0].mAnimClip = mAttack1Clip[0];
        m_controller.animationControl.mAnimation.RemoveClip("attack1");
        m_controller.animationControl.mAnimation.AddClip(mAttack1Clip[0], "attack1");
        m_controller.animationControl.PlayAnimation();
    }
    #endregion

    #region Test
    public void TTest()
    {
    }
    #endregion
}

/// <summary>
/// is skill effect,when skill disappear, need remove effect too.
/// </summary>
public class HideEffectObj : MonoBehaviour
{
    /// <summary>
    /// Seconds between enabling and returning the object to the pool.
    /// </summary>
    public float hideTime;
    public BuffPosition m_AttackPP = BuffPosition.CenterGravity;
    public bool isHasParent = true;

    void OnEnable()
    {
        // The battle check and the UI check are independent, so both can schedule a recycle.
        if (null != BattleManager.instrance && BattleManager.instrance.state == BattleState.NONE)
        {
            Invoke("HideFx", hideTime);
        }
        if (null != UIManager.instance)
        {
            if (UIManager.instance.uiState == UIState.UI_MapPanel)
            {
                // Deactivating here runs OnDisable, which cancels any recycle just scheduled
                // above.
                gameObject.SetActive(false);
            } 
            else if (UIManager.instance.uiState == UIState.UI_HeroDetailPanel || UIManager.instance.uiState == UIState.UI_Citypanel
                || UIManager.instance.uiState == UIState.UI_VipLotteryPanel || UIManager.instance.uiState == UIState.UI_MineFightPanel || UIManager.instance.uiState == UIState.UI_MinePanel)
            {
                Invoke("HideFx", hideTime);
            }
        }
    }

    public void HideFx()
    {
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    /// <summary>
    /// Disabling before hideTime passes cancels the pending recycle, so reuse starts a fresh timer.
    /// </summary>
    private	void OnDisable()
    {
        CancelInvoke("HideFx");
    }
}

/// <summary>
/// Collider chain
/// </summary>
public class HookTrigger : MonoBehaviour
{
    /// <summary>
    /// Contacts are forwarded only while this is set and its isTrigger is false.
    /// </summary>
    public MeshStrength mChain;
    private GameObject obj;

    /// <summary>
    /// Duration collider chains and block the station prison
    /// </summary>
    /// <param name="collider"></param>
    void OnTriggerEnter(Collider collider)
    {
        // Colliders with the same tag as the chain's controller are ignored, so only the other
        // side's units count.
        if (null != mChain && !collider.transform.CompareTag(mChain.mController.tag) && false == mChain.isTrigger)
        {
            mChain.ContactEnemy(collider);
        }
    }

    void OnTriggerStay(Collider collider)
    {
        // Stay fires on every physics step during overlap, so ContactEnemy can be called many
        // times for one collider.
        if (null != collider && null != mChain && !collider.transform.CompareTag(mChain.mController.tag) && false == mChain.isTrigger)
        {
            mChain.ContactEnemy(collider);
        }
    }

    void OnTriggerExit(Collider collider)
    {
        // Exit is forwarded to ContactEnemy as well, just like enter and stay.
        if (null != mChain && !collider.transform.CompareTag(mChain.mController.tag) && false == mChain.isTrigger)
        {
            mChain.ContactEnemy(collider);
        }
    }
}
