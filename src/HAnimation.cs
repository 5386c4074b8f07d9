/*
 * Drives a unit's legacy Animation component from the Controller's current RState. PlayAnimation
 * looks up the matching SaveAnimationInfo in animInfoList and plays or cross-fades its clip; when
 * the entry has no clip, it plays the entry's effects and winds the action down at once.
 * AnimationPlayOver is the finishing step: it clears attack flags, pops the unit's first entry
 * from BattleManager's AttackSteps and SyncSteps queues, and then either sends the unit to idle,
 * recycles it on death or starts a skill cooldown. The speed setters only rewrite the speed stored
 * in animInfoList entries, which takes effect at the next PlayAnimation. Awake must run first so
 * that mAnimation and controller are set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class HAnimation : MonoBehaviour
{
    /// <summary>
    /// Seconds that StartCdCount keeps nowCdTime nonzero before CDTime clears it.
    /// </summary>
    private const float CdLimitTime = 1f;

    /// <summary>
    /// One entry per playable state, and the first match wins. An entry with a clip matches when
    /// the clip name equals the RState name; an entry without a clip matches when its skillIndex
    /// equals the state's numeric value minus 2.
    /// </summary>
    public List<SaveAnimationInfo> animInfoList; 
	[HideInInspector]
	public Animation mAnimation;

	[HideInInspector]
	public Controller controller;

	/// <summary>
	/// Last entry found by GetClipInfoByName; every lookup overwrites it, so it is null whenever
	/// nothing matched.
	/// </summary>
	private SaveAnimationInfo m_info;

    /// <summary>
    /// Nonzero while a skill cooldown is pending; CDTime resets it to 0 after CdLimitTime seconds.
    /// </summary>
    public float nowCdTime;

	private void Awake()
	{
		// Searches child objects too, so the Animation may sit on a child model rather than on
		// this object.
		mAnimation = GetComponentInChildren<Animation>();
		controller = GetComponent<Controller>();
	}

	/// <summary>
	/// 播放Clip动画
	/// </summary>
	public void PlayAnimation()
	{
		// The lookup also assigns m_info, which the rest of this method reads.
		m_info = GetClipInfoByName(controller.state);
        if (null != m_info.mAnimClip)
        {
            mAnimation.clip = m_info.mAnimClip;
            if (mAnimation == null)
            {
                Debug.Log(" nullClip = "+gameObject.name +"controller.state = "+controller.state); 
            }
            // Speed is applied from the stored entry on every play, so changes made by
            // SetAnimClipSpeed or RestAnimPlaySpeed only show up here.
            mAnimation[m_info.mAnimClip.name].speed = m_info.speed;
            // Idle and run blend in from the previous clip; every other state restarts the
            // assigned clip at once with Play.
            if (controller.state == RState.idle || controller.state == RState.run)
            {
                mAnimation.CrossFade(m_info.mAnimClip.name);
            }
            else
            {
                mAnimation.Play();
            }
        }
        else
        {
            //attack1 are None
            for (int i = 0; i < m_info.effectObj.Length; i++)
            {
                CreateEffect ce = GetComponent<CreateEffect>();
                ce.PlayActionEffect(i);
                ce = null;
            }
            controller.skillId = 0;             //重置技能ID
            controller.ResetAllSkill();        //重置技能时间
               //再次设置技能范围
            controller.SetAllowAttackDistance(RState.attack1);
            // The follow-up state depends on isNav: run while navigating, idle otherwise.
            if (controller.isNav)
            {
                controller.DoAction(RState.run);
            }
            else
            {
                controller.DoAction(RState.idle);
            }
            // When BothPveCopter is true, the current target is cleared as well.
            if (GameManager.instrance.BothPveCopter())
            {
                controller.target = null;
            }
            controller.Syncing = false;
            // Trims this unit's oldest queued attack step together with its sync step, both keyed
            // by uId, and only when AttackSteps has at least one entry.
            if (BattleManager.AttackSteps.ContainsKey(controller.status.statusCal.uId))
            {
                if (BattleManager.AttackSteps[controller.status.statusCal.uId].Count > 0)
                {
                    BattleManager.AttackSteps[controller.status.statusCal.uId].RemoveAt(0);
                    BattleManager.SyncSteps[controller.status.statusCal.uId].RemoveAt(0);
                }
            }
        }

        // On death with sound on, this plays the first audio clip of the first entry whose clip is
        // named after the death state and has audio. It also unregisters OnAttackSpeed.
        if (GameManager.instrance.isOpenSound && controller.state == RState.death)
        {
            for (int i = animInfoList.Count, j = 0; j < i; j++)
            {
                if (animInfoList[j].mAnimClip && animInfoList[j].mAnimClip.name == RState.death.ToString() && animInfoList[j].audioClip.Length != 0)
                {
                    NGUITools.PlaySound(animInfoList[j].audioClip[0], 1f, 1f);
                    break;
                }
            }
            MyBattleTool.RemoveGameDelegate(OnAttackSpeed);
        }
	}
   

    public void StartCdCount()
    {
        // Inactive objects get no cooldown, and nowCdTime keeps whatever value it had.
        if (!gameObject.activeSelf) return;
        // These two models skip the cooldown entirely: nowCdTime becomes 0 and nothing is
        // scheduled.
        if(name.Contains("Model_MeiDuSha@model")||name.Contains("Model_YueZhiNvJiSi@model")){  //皇家弓箭射程比较远，如果再同屏添加CD时间的话，附近的卡顿
            nowCdTime = 0;
        }else{
            nowCdTime = CdLimitTime;
            // Invoke calls CDTime by name after one second to zero nowCdTime. Calling this again
            // before then schedules a second call.
            Invoke("CDTime", nowCdTime);
        }
    }

    private void CDTime()
    {
        nowCdTime=0;
    }

	/// <summary>
	/// 播放动画完毕
	/// </summary>
	public void AnimationPlayOver()
	{
        // Death ends here: DeathAction2 runs, the speed callback is removed and the object returns
        // to the pool, skipping the shared clean-up below.
        if (controller.state == RState.death)
        {
            controller.DeathAction2();
            MyBattleTool.RemoveGameDelegate(OnAttackSpeed);
            PoolManager.instrance.RecycleResource(gameObject, false);
            return;
        }
        if (controller.state == RState.attack1)
        {
            // In synced play, a finished basic attack registers OnAttackSpeed as a game delegate.
            // That delegate removes itself once a skill is pending or isAttack is set.
            if (controller.isSync)
            {
                MyBattleTool.AddInGameDelegate(OnAttackSpeed);
            }
            controller.SetAllowAttackDistance(RState.attack1);
        }
        else
        {
            // For teammate AI, a finished non-basic action clears the skill flags and starts the
            // cooldown.
            if (controller.ai.type == AIType.Teammates || controller.ai.type == AIType.EnemyTeammates)
            {
                //技能计算完毕后重置是否后续有伤害
                controller.ResetAllSkill();
                //RealTimeBattle当一个技能释放完毕后重新测试CD时间。
                if (!controller.ai.isResetCoolTime)
                {
                    StartCdCount();
                    controller.ai.isResetCoolTime = false;
                }
            }
            //攻击者为玩家的部队
            else if (((controller.ai.type == AIType.Soldier || controller.ai.type == AIType.Cure) && controller.state == RState.attack2 &&
                 controller.CompareTag("Player")) || (((controller.ai.type == AIType.EnemySolider || controller.ai.type == AIType.EnemyCure) && controller.state == RState.attack2 && controller.CompareTag("Enemy"))))
            {
                //技能计算完毕后重置是否后续有伤害
                controller.ResetAllSkill();
            }
            //如果能播放动画，表明技能攻击范围内有敌人在范围内
            if (controller.m_skillAction == null)
            {
                controller.skillId = 0;
            }
            //重置大招技能的攻击范围
            controller.SetAllowAttackDistance(RState.attack1);
        }
        // The target is dropped when it has been deactivated, and after any attack2 or attack3
        // finishes regardless of target. Because && binds tighter than ||, the null check guards
        // only the activeSelf test.
        if (controller.target != null && !controller.target.activeSelf || (controller.state == RState.attack2 || controller.state == RState.attack3))
        {
            controller.target = null;
        }
        //是否攻击中
        controller.isAttack = false;
        //是否可以同步
        controller.Syncing = false;

		DebugTool.Log(string.Format("uid == {0}  name == {1}   播放完毕动画==  {2}   {3}",controller.status.statusCal.uId,name, controller.state, controller.nav.enabled));
        if (BattleManager.AttackSteps.ContainsKey(controller.status.statusCal.uId))
        {
            if (BattleManager.AttackSteps[controller.status.statusCal.uId].Count > 0)
            {
                BattleManager.AttackSteps[controller.status.statusCal.uId].RemoveAt(0);
                BattleManager.SyncSteps[controller.status.statusCal.uId].RemoveAt(0);
            }
        }
        // With navigation off the unit falls back to idle; otherwise its state is left as it is.
        if (!controller.nav.enabled)
        {
            controller.DoAction(RState.idle);
        }
    }

    //改变攻击速度
    public void OnAttackSpeed()
    {
        //技能攻击的
        if (!controller.CheckAllSkillIsFalse())
        {
            RemoveAttackSpeed();
            return;
        }
        //表示无法进行攻击
        if (controller.isAttack)
        {
            RemoveAttackSpeed();
        }
    }

    /// <summary>
    /// 暂停动画
    /// </summary>
    /// <param name="isPause"></param>
    public void PauseOwnerAnima(bool isPause)
    {
        // Acts on whatever clip is currently assigned. Speed 0 freezes it and 1 resumes at normal
        // speed, discarding any custom speed from animInfoList.
        string animaName = mAnimation.clip.name;
        mAnimation[animaName].speed = isPause ? 0 : 1;
    }

    /// <summary>
    /// 大于两倍和1倍速
    /// </summary>
    /// <param name="isSpeed"></param>
    public void SpeedUpAnimation(bool isSpeed)
    {
        string animaName = mAnimation.clip.name;
        // Idle and run keep their speed; any other current clip is set to 100 or restored to 1.
        if (animaName != "idle" && animaName != "run")
        {
            mAnimation[animaName].speed = isSpeed ? 100 : 1;
        }
    }

    /// <summary>
    /// 移除攻击速度
    /// </summary>
    private void RemoveAttackSpeed()
    {
       MyBattleTool.RemoveGameDelegate(OnAttackSpeed);
    }
    /// <summary>
    ///坠落
    /// </summary>
    /// <returns></returns>
    IEnumerator Fall(float second)
    {
        // After the initial delay, each step lowers localPosition by 3 × deltaTime and adds
        // deltaTime to value. Once value reaches 0.5, the object goes back to the pool.
        yield return new WaitForSeconds(second);
        float value = 0;
        while (value < 0.5f)
        {
            yield return new WaitForSeconds(value);
            transform.localPosition += Vector3.down * Time.deltaTime * 3;
            value += Time.deltaTime;
        }
        PoolManager.instrance.RecycleResource(gameObject, false);
    }
    /// <summary>
    /// 通过id来获取相应的播放动画信息
    /// </summary>
    public SaveAnimationInfo GetClipInfoByName(RState state)
    {
        m_info = null;
        // Scans in order and returns the first match, or null. For example, state run matches a
        // clip named "run", and a clipless entry with skillIndex 2 matches a state whose numeric
        // value is 4.
        for (int i = animInfoList.Count, j = 0; j < i; j++)
        {
            if (animInfoList[j].mAnimClip)                     
    		{
                if (animInfoList[j].mAnimClip.name == state.ToString())    
    			{
                    m_info = animInfoList[j];
                    break;
                }
            }
            else
            {    //技能1,技能2  如果技能Id
                if ((int)state - 2 == animInfoList[j].skillIndex)
                {
                    m_info = animInfoList[j];
                    break;
                }
            }
        }
        return m_info;
    }

    /// <summary>
    /// 动画播放器播放时间
    /// </summary>
    public void SetAnimPlaySpeed(RState state,float playTimer)
    {
        for (int i = animInfoList.Count, j = 0; j < i; j++)
        {
            // Only the first entry named after the state is touched. For run, playTimer is ignored
            // and speed is recomputed from movement. Other states store playTimer and replay, but
            // PlayAnimation uses the controller's current state, not necessarily the one passed
            // in.
            if (animInfoList[j].mAnimClip && (animInfoList[j].mAnimClip.name == state.ToString()))
            {
                if (state == RState.run)
                {
                    SetMoveSpeed();
                }
                else
                {
                    animInfoList[j].speed = playTimer;
                    PlayAnimation();
                }
                break;
            }
        }
    }

    public void SetMoveSpeed()
    {
        float _curMoveSpeed = controller.status.status.moveSpeed;
        for (int i = animInfoList.Count, j = 0; j < i; j++)
        {
            // Nothing changes while the unit is stunned, rooted or petrified. Otherwise the nav
            // agent takes statusCal.moveSpeed and the run clip speed becomes statusCal.moveSpeed /
            // status.moveSpeed, e.g. 6 / 4 = 1.5.
            if (animInfoList[j].mAnimClip && (animInfoList[j].mAnimClip.name == RState.run.ToString() && !controller.status.statusCal.isStun && !controller.status.statusCal.isUnMove && !controller.status.statusCal.isPetrifaction))
            {
                controller.nav.speed = controller.status.statusCal.moveSpeed;
                animInfoList[j].speed = controller.status.statusCal.moveSpeed / _curMoveSpeed * 1f;
                PlayAnimation();
                break;
            }
        }
    }

        /// <summary>
    /// 动画播放器播放时间
    /// </summary>
    public void RestAnimPlaySpeed()
    {
        for (int i = animInfoList.Count, j = 0; j < i; j++)
        {
            // Clipless entries keep their speed.
            if (animInfoList[j].mAnimClip)
            {
                animInfoList[j].speed = 1.0f;
            }
        }
    }

    /// <summary>
    /// 动画播放器播放时间
    /// </summary>
    public void SetAnimClipSpeed(RState mstate,float mspeed)
    {
        for (int i = animInfoList.Count, j = 0; j < i; j++)
        {
            // Unlike the other setters, this neither stops at the first match nor replays; every
            // entry with the named clip gets the new speed.
            if (animInfoList[j].mAnimClip && (animInfoList[j].mAnimClip.name == mstate.ToString()) && animInfoList[j].mAnimClip)
            {
                animInfoList[j].speed = mspeed;
            }
        }
    }

    /// <summary>
    /// 替换动画器
    /// </summary>
    /// <param name="mstate"></param>
    /// <param name="ab"></param>
    public void SetReplaceAniClip(RState mstate,AnimationClip ab)
    {
        for (int i = animInfoList.Count, j = 0; j < i; j++)
        {
            // Swapping the clip changes the entry's name, so later lookups for mstate match only
            // if the new clip has the same name.
            if (animInfoList[j].mAnimClip && (animInfoList[j].mAnimClip.name == mstate.ToString()))
            {
                animInfoList[j].mAnimClip = ab;
                break;
            }
        }
    }

}
