/*
 * Handles mouse input on a hero or army model across the hall panels. A drag turns the model's
 * parent around y by one degree per pixel of horizontal movement, and a downward swipe in the
 * squad panel calls SquadView.DownHero. A release without dragging plays an attack clip in the
 * detail panels, selects the hero in the city view, or picks a hero or army in the squad panel.
 * FixedUpdate returns the model to idle once the attack clip has run its length, and GuideManager
 * states block most of these actions.
 */
using System.Collections.Generic;
using UnityEngine;
public class ModelDragController : MonoBehaviour
{
    float m_prePosX = 0;
    Vector3 m_modelPrePos;
    public int heroUid;
    public float LimitRotation = 45f;
    [HideInInspector]
    public int m_ramIndex = 1;
    [HideInInspector]
    public List<int> skills = new List<int>();
    private Vector3 startPos;
    private bool isDowned = false;
    private bool isArmyModel = false;
    float moveYLimit;
    float moveXMax;
    private bool m_isDrag = false;
    string m_clipName;
    Animation m_animation;
    bool m_isPlay = false;
    float m_clipTime = 0f;
    /// <summary>
    /// Swipe thresholds are a tenth of the screen: on a 1920 by 1080 screen that is more than 108
    /// pixels down and at most 192 pixels sideways.
    /// </summary>
    void Awake()
    {
        moveYLimit = Screen.height * 0.1f;
        moveXMax = Screen.width * 0.1f;
    }

    void Start()
    {
        // Falls back to an Animation on a child when the root has none.
        m_animation = transform.animation;
        if (m_animation == null)
        {
            m_animation = gameObject.GetComponentInChildren<Animation>();
        }
        if (heroUid != 0 && !isArmyModel)
        {
            // Skill ids are loaded only for heroes with a nonzero id.
            skills = XMLManager.GetHeroTplt(heroUid).skill;
        }
    }

    private void FixedUpdate()
    {
        if(m_isPlay)
        {
            if(UIManager.instance.uiState == UIState.UI_SquadPanel ||
            UIManager.instance.uiState == UIState.UI_HeroDetailPanel ||
            UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
            {
                // Time counts only while one of these panels is open, so the clip timer pauses
                // elsewhere.
                m_clipTime += Time.deltaTime;
                if(m_clipTime >= m_animation[m_clipName].length)
                {
                    m_clipTime = 0;
                    m_animation.CrossFade("idle");
                    m_isPlay = false;
                    // Advances the attack index in the cycle 1, 2, 3, 1.
                    m_ramIndex = m_ramIndex < 3 ? m_ramIndex += 1 : 1;
                }
            }
        }
    }

    //设置id
    public void SetId(int id, bool isArmy = false)
    {
        // Clearing the play and swipe state lets a reused model start fresh.
        heroUid = id;
        isArmyModel = isArmy;
        m_isPlay = false;
        m_clipTime = 0f;
        isDowned = false;
    }

    private void OnMouseDown()
    {
        if (GuideManager.instance.m_OpebSpecialGuide)
        {
            return;
        }
        if (UIManager.TouchUI || HallView.instance.IsOpenHallMask())
        {
            return;
        }
        if (UIManager.instance.uiState != UIState.UI_Citypanel)
        {
            // Stores the press x and the parent's current angles as the baseline that OnMouseDrag
            // rotates from.
            m_prePosX = Input.mousePosition.x;
            if (this.gameObject.activeSelf)
                m_modelPrePos = transform.parent.localEulerAngles;
        }

        //放下英雄
        if (UIManager.instance.uiState == UIState.UI_SquadPanel)
        {
            // Sets the start point for the downward swipe test in OnMouseDrag.
            startPos = Input.mousePosition;
            isDowned = false;
        }
    }

    private void OnMouseUp()
    {
        #region -----------------引导拖拽英雄模型问题
        // A release ends here during the main guide unless it is a tip guide, during the special
        // guide, or after this press has already removed the unit.
        if (
            ((null != GuideManager.instance) &&
            //区分主引导
            ((GuideManager.instance.m_OpenGuide == true && GuideManager.instance.isTipGuide == false) ||
            //特殊引导（陷阱杀人）
            GuideManager.instance.m_OpebSpecialGuide == true))||
            //区分是否可下阵
            isDowned == true
            )
        {
            return;
        }
        if (GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
        {
            //引导大厅的时候，点击主界面英雄名称
            if ((GuideManager.instance.pathIndex == 14 &&
                GuideManager.instance.stepIndex == 3) ||
                //引导大厅的时候，点击主界面英雄名称
                (GuideManager.instance.pathIndex == 13 &&
               GuideManager.instance.stepIndex == 3) ||
               //特殊引导 三国势力界面
               GuideManager.instance.SpecialpathIndex == 3 ||
               GuideManager.instance.SpecialpathIndex == 14 ||
               GuideManager.instance.SpecialpathIndex == 15
               )
            {
                return;
            }
        }
        #endregion

        if (UIManager.TouchUI || HallView.instance.IsOpenHallMask())
        {
            return;
        }
        if (!UIManager.instance.UICam.activeSelf || UICamera.isOverUI || HallView.instance.IsOPenSystemNotice()
            || HallView.instance.IsOpenMialUI() || UIManager.instance.m_squadState != 0)
        {
            return;
        }
        if (UIManager.instance.uiState == UIState.UI_HeroDetailPanel || UIManager.instance.uiState == UIState.UI_ArmyDetailPanel)
        {
            // A release without drag movement counts as a click and plays the next attack clip.
            if (m_isDrag == false)
            {
                PlayAnimate(m_ramIndex);
            }
        }
        
        if (UIManager.instance.uiState == UIState.UI_Citypanel && HallView.instance.isInCityView && !UIManager.instance.m_lastPanel.GetComponent<CityView>().ChatPlayActive())
        {
            //在主界面，点击英雄名字设置引导
            if (!GuideManager.instance.OpenGuide || GuideManager.instance.isTipGuide)
            {
                if (!GuideManager.instance.m_OpebSpecialGuide)
                {
                    // Selecting the hero clears the other selection fields before the skill point
                    // request is sent.
                    UIManager.instance.selectPath = string.Empty;
                    UIManager.instance.strongerSelectId = 0;
                    UIManager.instance.selectId = this.heroUid;
                    TcpSend.ReqPlayerSkillPointMsg(1);
                }
            }
        }

        //选择武将、兵种
        if (UIManager.instance.uiState == UIState.UI_SquadPanel)
        {
            UIManager.instance.selectId = this.heroUid;
            if (SquadView.Instance.SelectTag == 0)
            {
                // With SelectTag at 0 the hero is chosen; if SendOtcEmbat returns true the skill
                // point request is not sent, and SelectTag becomes -1 in both cases.
                UIManager.funcState = UIFunction.ChooseHero;
                //军阵技大于一个上阵，发送Otc
                if (SquadView.Instance.squadOtcskillView.SendOtcEmbat(false))
                {
                    Debug.Log("Send Otc ");
                    SquadView.Instance.SelectTag = -1;
                }
                else
                {
                    TcpSend.ReqPlayerSkillPointMsg(1);
                    SquadView.Instance.SelectTag = -1;
                }
            }
            else if (SquadView.Instance.SelectTag == 1)
            {
                // For the army tab, the detail panel opens only when SendOtcEmbat returns false,
                // and SelectTag stays at 1.
                UIManager.instance.selectArmyId = this.heroUid;
                SquadView.Instance.squadArmyView.isSwitch = 1;
                //军阵技大于一个上阵，发送Otc
                if (SquadView.Instance.squadOtcskillView.SendOtcEmbat(false))
                {
                    Debug.Log("Send Otc ");
                }
                else
                {
                    UIManager.instance.SetState(UIState.UI_ArmyDetailPanel);
                }
                SquadView.Instance.SelectTag = 1;
            }
        }
        // Releases that return early leave this flag set, so only a release that gets this far
        // lets the next press count as a click.
        m_isDrag = false;
    }

    void OnMouseDrag()
    {
        //拖拽英雄问题
        if (GuideManager.instance.pathIndex == 13 && GuideManager.instance.stepIndex == 3)
        {
            return;
        }

        if (UIManager.TouchUI)
        {
            return;
        }
        if (UIManager.instance.uiState == UIState.UI_SquadPanel && isDowned == false)
        {
            // startPos minus the current position is positive in y when the pointer moves down,
            // because screen y grows upward: pressing at y 500 and dragging to 380 on a 1080-high
            // screen gives 120, which is past the 108 limit.
            Vector3 vector = startPos - Input.mousePosition;
            if (vector.y > moveYLimit && Mathf.Abs(vector.x) <= moveXMax)
            {
                SquadView.Instance.DownHero(heroUid, isArmyModel);
                isDowned = true;
            }
        }
        if (UIManager.instance.hallView.CanMoveActive() || UIManager.instance.uiState == UIState.UI_Citypanel || !UIManager.instance.UICam.activeSelf)
            return;
        float X = Input.mousePosition.x - m_prePosX;
        // Dragging right by 30 pixels lowers the y angle by 30 degrees.
        Vector3 targetAngle = m_modelPrePos - new Vector3(0f, X, 0f);
        if (X != 0)
        {
            m_isDrag = true;
        }
        if (this.gameObject.activeSelf)
        {
            //到了新引导 主界面会卡住 所以 有特殊引导的不进行初始化
            //新引导 的时候进行了设置
            if (!GuideManager.instance.m_OpenGuide || GuideManager.instance.isTipGuide)
            {
                if (!GuideManager.instance.m_OpebSpecialGuide)
                {
                    // Rebasing the angle and x after each applied step makes every rotation
                    // relative to the previous frame.
                    transform.parent.localEulerAngles = targetAngle;
                    m_modelPrePos = transform.parent.localEulerAngles;
                    m_prePosX = Input.mousePosition.x;
                }
            }
        }
    }

    void PlayAnimate(int index)
    {
        // Builds the clip name from m_ramIndex, so an index of 2 plays attack2.
        m_clipName = "attack" + m_ramIndex;
        if (m_animation.GetClip(m_clipName) != null)
        {
            m_animation.CrossFade(m_clipName);
            m_isPlay = true;
        }
        else if (m_animation.GetClip("attack1") != null || m_animation.GetClip("attack2") != null || m_animation.GetClip("attack3") != null)
        {
            // If the clip is missing and another attack clip exists, the next index in the 1 to 3 cycle is tried.
            m_ramIndex = m_ramIndex < 3? m_ramIndex += 1 : 1;
            // The retry ends once it reaches an attack clip that exists, since at least one of the
            // three does; with none of them present, nothing plays and m_isPlay stays false.
            PlayAnimate(m_ramIndex);
        }
    }
}
