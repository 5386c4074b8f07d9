/*
 * Spawns a character's effect objects from the pool. On Awake it places the persistent effects
 * listed in AddEffectToAnimation under the character or a named child. CreatePlayEffect builds one
 * effect by name and returns it inactive. It places the effect from the matching saved entry, or
 * else attaches it to the controller's target. PlayActionEffect picks the effect for the current
 * animation state, activates it, plays its sound and passes it to AttackTarget. When a skill state
 * has no target, it instead stops the animation and resets the AI's skill timers.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateEffect : MonoBehaviour {

    private AddEffectToAnimation mAddEffectScript;
    private SaveAnimationInfo getAnimInfo;
    private ActiveSkill m_getSkillInfo;

    private GameObject m_effectObj;
    private GameObject m_selfEffObj;
    private Transform m_parentOjb;

    [HideInInspector]
    public Controller controller;

    void Awake()
    {
        controller = gameObject.GetComponent<Controller>();
        mAddEffectScript = gameObject.GetComponent<AddEffectToAnimation>();
        if (null != mAddEffectScript)
        {
            // Persistent effects are placed once here and are not tracked afterwards. m_selfEffObj
            // only ends up holding the last one created.
            AddOwnEffect(mAddEffectScript.saveEffectInfo_List);
        }
    }
    private void AddOwnEffect(List<SaveEffectGameObjectInfo> saveInfo_List)
    {
        int mCount = saveInfo_List.Count;
        for (int i = 0; i < mCount; i++)
        {
            m_selfEffObj = LoadRresource(saveInfo_List[i].effectName, null);
            if (m_selfEffObj)
            {
                if (saveInfo_List[i].objPath == null)
                {
                    m_parentOjb = transform;
                }
                else
                {
                    // If no child matches the path, FindChild returns null and the effect is left
                    // at the scene root.
                    m_parentOjb = transform.FindChild(saveInfo_List[i].objPath);
                }
                m_selfEffObj.transform.parent = m_parentOjb;
                m_selfEffObj.transform.localPosition = saveInfo_List[i].mPostion;
                m_selfEffObj.transform.localEulerAngles = saveInfo_List[i].mRotation;
                m_selfEffObj.transform.localScale = saveInfo_List[i].mScale;
            }
        } 
    }

    public GameObject CreatePlayEffect(string mEffectName)
    {
        // Names in actionEffectNameList use their saved parent and local pose. Any other name is
        // treated as a plain effect attached to the current target.
        if (mAddEffectScript.actionEffectNameList.Contains(mEffectName))
        {
            int mCount = mAddEffectScript.saveActionInfo_list.Count;
            for (int i = 0; i < mCount; i++)
            {
                SaveEffectGameObjectInfo saveInfo = mAddEffectScript.saveActionInfo_list[i];
                if (mEffectName != null && saveInfo.effectName == mEffectName)
                {
                    // In this list, no parent is marked by the string "null", not by the null
                    // reference checked in AddOwnEffect.
                    if (saveInfo.objPath.Equals("null"))
                    {
                        m_parentOjb = transform;
                    }
                    else
                    {
                        m_parentOjb =  transform.FindChild(saveInfo.objPath);
                    }
                    m_effectObj = LoadRresource(saveInfo.effectName, m_parentOjb);
                    if (null != m_effectObj)
                    { 
                        m_effectObj.transform.localPosition = saveInfo.mPostion;
                        m_effectObj.transform.localEulerAngles = saveInfo.mRotation;
                        m_effectObj.transform.localScale = saveInfo.mScale;
                    }
                    // Only the first saved entry with a matching name is used.
                    break;
                }
            }
        }
        else
        {
            // Spawned with no parent, then moved onto the target's origin when a target exists.
            m_effectObj = LoadRresource(mEffectName, null);
            if (null != m_effectObj && null != controller && controller.target)
            {
                m_effectObj.transform.parent = controller.target.transform;
                m_effectObj.transform.localPosition = Vector3.zero;
            }
        }
        // Effects whose HideEffectObj has isHasParent false are detached after placement. They
        // keep the world pose just computed but no longer follow the parent.
        if (null != m_effectObj && m_effectObj.GetComponent<HideEffectObj>() && !m_effectObj.GetComponent<HideEffectObj>().isHasParent)
        {
            m_effectObj.transform.parent = null;
        }
        if (null != m_effectObj)
        {
            // Returned inactive; PlayActionEffect activates it before use.
            m_effectObj.SetActive(false);
        }
        return m_effectObj;
    }

    private GameObject LoadRresource(string resourceName, Transform parent)
    {
        if (resourceName != null)
        {
            Debugger.Log(string.Format("生成{0}特效", resourceName), "#FFFF00");
            return PoolManager.instrance.GetResource(resourceName, parent, -1);
        }
        return null;
    }

    public GameObject PlayActionEffect(int index)
    {
        // `index` selects which of the state's effectObj entries to play, and the audioClip entry
        // at the same index.
        ActiveSkill getSkillInfo = controller.skill.GetSkillInfo(controller.state);
        GameObject m_playEffect = null;
        // Death with no skill info: the death clip's effect plays without needing a target. It is
        // placed at the character's feet when its HideEffectObj position is Bottom, otherwise at
        // the attack point.
        if (controller.state == RState.death && getSkillInfo == null)
        {
            getAnimInfo = controller.animationControl.GetClipInfoByName(controller.state);
            m_getSkillInfo = getSkillInfo;
            if (getAnimInfo.effectObj.Length == 0)
            {
                return null;
            }
            m_playEffect = CreatePlayEffect(getAnimInfo.effectObj[index].name);
            m_playEffect.SetActive(true);
            if (m_playEffect.GetComponent<HideEffectObj>().m_AttackPP == BuffPosition.Bottom)
            {
                m_playEffect.transform.position = controller.transform.position;
            }
            else
            {
                m_playEffect.transform.position = controller.mAttackPoint.transform.position;
            }
            return m_playEffect;
        }

        // Normal path: a target exists, or the skill does not need one.
        if (null != controller.target || (getSkillInfo != null && !getSkillInfo.needTarget))
        {
            getAnimInfo = controller.animationControl.GetClipInfoByName(controller.state);
            m_getSkillInfo = getSkillInfo;
            if (getAnimInfo.effectObj.Length == 0)
            {
                return null;
            }
            
            // A sound plays only when an effect was created, the index has a non-null clip and
            // sound is switched on globally.
            m_playEffect = CreatePlayEffect(getAnimInfo.effectObj[index].name);
            //获得声音信息 2014/7/15  
            if (null!=m_playEffect&&getAnimInfo.audioClip.Length > 0 && index < getAnimInfo.audioClip.Length &&null!= getAnimInfo.audioClip[index]&&GameManager.instrance.isOpenSound)
            {
                NGUITools.PlaySound(getAnimInfo.audioClip[index], 1, 1);
            }

            if (null == m_playEffect) { return m_playEffect; }
            
            AttackTarget attack = m_playEffect.GetComponent<AttackTarget>();
            m_playEffect.SetActive(true);
            if (null != attack)
            {
                if (!attack.followItSelf)
                {
                    m_playEffect.transform.parent = null;
                }
                // This always holds here because effectObj[index] was already read. AttackTarget
                // therefore receives index + 1, so 0 becomes 1.
                if (index <= getAnimInfo.effectObj.Length - 1)
                { 
                    index++;
                }
                if (controller.state == RState.attack1)
                {
                    // Only the attack1 state asks AttackTarget to reset the skill.
                    attack.resetSkill = true;
                }
                
                attack.SetInfo(controller.gameObject, controller.target, getAnimInfo, m_getSkillInfo, index);
                // Applies only to teammates, with the mask option on, a skill template, a clip and
                // a non-buffer attack. The template is looked up by skillId / 100, so 10203 checks
                // 102. The effect's FX objects are moved to the Hero layer, and the controller
                // keeps attack.RemoveBlackAttackTarget as its delegate.
                if (controller.ai.type == AIType.Teammates && GameManager.instrance.isOpenMask
                    && XMLManager.baseSkillcommonDS.HasTemplate(controller.skillId / 100) && getAnimInfo.mAnimClip != null
                    && attack.mAttackSytle != AttackStyle.Buffer)
                {
                    GameManager.instrance.SetLayer(attack.m_FXLayerObjects, LayerMask.NameToLayer("Hero"));
                    controller.m_AttackTargetDeleg = attack.RemoveBlackAttackTarget;
                }
                
            }

        }
        else if (null == controller.target && (int)controller.state >= (int)RState.skill1 && controller.ai.type != AIType.Soldier
            && controller.ai.type != AIType.EnemySolider && controller.ai.type != AIType.Cure
            && controller.ai.type != AIType.EnemyCure)
        {
            //如果攻击目标这个时候没有了 重置一下CD时间
            controller.ai.ReTimeCount((int)controller.state - (int)RState.skill1 + 1);
            // This branch runs when the target is gone in a skill state for an AI type outside the
            // excluded ones. ReTimeCount gets the slot counted from skill1, so skill1 gives 1. For
            // skills with injuredNum of -1 or above 1, a Player-tagged object also moves the
            // shared group-skill time back by one interval.
            if (getSkillInfo.injuredNum == -1 || getSkillInfo.injuredNum > 1)
            {
                if (CompareTag("Player"))
                {
                    AI.mLastGroupSkillTime -= GlobelManager.skillIntervalTime;
                }
            }
            // Afterwards the animation is stopped and treated as finished, and skillId goes back
            // to the AI's saved id.
            controller.ai.lastSkillTime -= 1;
            controller.animationControl.mAnimation.Stop();
            controller.animationControl.AnimationPlayOver();
            Debug.Log(controller.animationControl.mAnimation.name);
            controller.skillId = controller.ai.m_saveSkillId;
        }
        return m_playEffect;
    }
}
