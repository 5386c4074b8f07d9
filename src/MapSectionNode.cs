/*
 * Drives one instance node on a chapter section map. SetInfo sets its open or locked shader, star
 * icons, optional boss model and newest-instance effect. OnMouseDown and OnMouseUp turn a short
 * tap into a request to enter that instance, filtered by drag distance, the section panel's
 * animation flag, UI hits and guide state. During guide steps, a one-shot action set by
 * SetGuideEvent runs after the tap. DoShowInstanceMsg checks lock and level before sending the
 * sweep request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapSectionNode : MonoBehaviour 
{
    public GameObject m_flag;
    private GameObject m_base;
    private GameObject m_newEffect;
    private GameObject m_animEffect;
    private int m_instanceId;
    private bool m_isCanInInstance;
    private Vector3 m_mousePos;
    private GameObject m_bossModel;
    public Transform m_bossTran;

    /// <summary>
    /// Open nodes use the unlit texture shader and locked nodes the gray opacity shader, which also
    /// covers a locked boss model.
    /// </summary>
    private Shader m_whiteShader;
    private Shader m_modelGrayShader;

    public System.Action m_guideAction;

    private List<GameObject> stars = new List<GameObject>();
	void Awake () 
	{
        m_base = transform.FindChild("Cylinder001").gameObject;
        for (int i = 0; i < 3; i++)
        {
            string st = "xing_0" + (i + 1);
            var obj = transform.FindChild(st).gameObject;
            obj.SetActive(false);
            stars.Add(obj);
        }
        m_whiteShader = Shader.Find("Unlit/Texture");
        m_modelGrayShader = Shader.Find("Shader Forge/opacity Shader");
	}

    void OnDisable()
    {
        GuideManager.instance.HideTipGuide();
    }

    void OnMouseUp()
    {
        // Instances with no info ignore taps entirely, before any sound or message.
        if (GameManager.instrance.GetInstanceInfo(m_instanceId) == null)
            return;
        // During these listed guide path and step pairs every tap is ignored.
        if (GuideManager.instance.m_OpenGuide)
        {
            if ((GuideManager.instance.pathIndex == 5 && GuideManager.instance.stepIndex == 8)
                || (GuideManager.instance.pathIndex == 8 && GuideManager.instance.stepIndex == 4)
                || (GuideManager.instance.pathIndex == 11 && GuideManager.instance.stepIndex == 8)
                || (GuideManager.instance.pathIndex == 15 && GuideManager.instance.stepIndex == 7)
                || (GuideManager.instance.pathIndex == 17 && GuideManager.instance.stepIndex == 8)
                || (GuideManager.instance.pathIndex == 2 && GuideManager.instance.stepIndex == 9)
                )
                return;
        }
        // A tap counts only when the pointer moved less than 30 pixels on each axis since
        // OnMouseDown, so map drags don't open instances, and never while the section panel is
        // animating.
        if (Mathf.Abs(m_mousePos.x - Input.mousePosition.x) < 30 && Mathf.Abs(m_mousePos.y - Input.mousePosition.y) < 30
            && !MapSectionPanelView.m_isDoAnimation)
		{
            if (!GuideManager.instance.OpenGuide&&!GuideManager.instance.m_OpebSpecialGuide)
            {
                // Outside guides the tap is accepted only if the UI camera's last hit was nothing
                // or the map collider, so clicks on other UI widgets are ignored.
                if (null == UICamera.lastHit.collider || UICamera.lastHit.collider.name.Equals("MapCollider"))
                {
                    DoShowInstanceMsg(null);
                }
            }
            else
            {
                // On guide path 19 only instance 107 in state 2 responds, and it also runs and
                // clears the guide action.
                if (GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex == 19)
                {
                    if (GameManager.instrance.GetInstanceInfo(m_instanceId).state == 2 && m_instanceId == 107)
                    {
                        DoShowInstanceMsg(null);
                        if (GuideManager.instance.m_OpenGuide && m_guideAction != null)
                        {
                            m_guideAction();
                            m_guideAction = null;
                            GuideManager.instance.SetTipActivte();
                        }
                    }
                }
                else
                {
                    // In a guide, a state-2 instance shows a fly-text message instead of opening,
                    // unless a map or hall popup is already showing.
                    if (GameManager.instrance.GetInstanceInfo(m_instanceId).state == 2 && !GuideManager.instance.m_OpebSpecialGuide)
                    {
                        if (UIManager.instance.m_lastPanel.GetComponent<MapView>().IsFbObjActive()
                    || UIManager.instance.m_lastPanel.GetComponent<MapView>().IsAwardActive()
                    || HallView.instance.m_exchangeGold.activeSelf
                    || HallView.instance.m_supplementEnergy.activeSelf
                    || UIManager.instance.m_lastPanel.GetComponent<MapView>().IsSupplementSweepActive())
                            return;
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5354));
                    }
                    else
                    {
                        // With a tip guide active, the same open-popup check blocks the tap;
                        // otherwise the tip is activated before opening.
                        if (GuideManager.instance.isTipGuide)
                        {
                            if (UIManager.instance.m_lastPanel.GetComponent<MapView>().IsFbObjActive()
                            || UIManager.instance.m_lastPanel.GetComponent<MapView>().IsAwardActive()
                            || HallView.instance.m_exchangeGold.activeSelf
                            || HallView.instance.m_supplementEnergy.activeSelf
                            || UIManager.instance.m_lastPanel.GetComponent<MapView>().IsSupplementSweepActive())
                                return;
                            GuideManager.instance.SetTipActivte();
                        }
                        DoShowInstanceMsg(null);
                        // The guide action is one-shot: clearing it stops a second tap from
                        // running it again.
                        if (GuideManager.instance.m_OpenGuide && m_guideAction != null)
                        {
                            m_guideAction();
                            m_guideAction = null;
                        }
                    }
                }
            }
        }
    }

    void OnMouseDown()
    {
        m_mousePos = Input.mousePosition;
    }
    /// <summary>
    /// SetInfo can be called again on the same node; the boss model and newest effect are reused
    /// rather than recreated. star is a raw score converted by GetStarNum, and open picks the
    /// shader and whether DoShowInstanceMsg proceeds.
    /// </summary>
    public void SetInfo(int id, int star, bool open, bool is_new, string model, bool if_do_anim)
    {
        // For these instance and guide path pairs a hand tip is attached to this node half a
        // second later through SetGuidePos.
        if ((id == 103 && GuideManager.instance.pathIndex == 6)
            || (id == 104 && GuideManager.instance.pathIndex == 4)
            || (id == 105 && GuideManager.instance.pathIndex == 7)
            || (id == 106 && GuideManager.instance.pathIndex == 11)
            || (id == 107 && GuideManager.instance.pathIndex == 15)
            || (id == 108 && GuideManager.instance.pathIndex == 17))
        {
            StartCoroutine("SetGuidePos");
        }
        m_instanceId = id;
        m_isCanInInstance = open;
        Shader sd = open ? m_whiteShader : m_modelGrayShader;
        m_base.GetComponent<MeshRenderer>().material.shader = sd;
        if (null != m_flag)
        {
            m_flag.GetComponent<MeshRenderer>().material.shader = sd;
        }
        // A model name of "0" means no boss; the model is loaded and placed only the first time,
        // with rotation and uniform scale from the instance template.
        if (!model.Equals("0") && null != m_bossTran)
        {
            if (null == m_bossModel)
            {
                m_bossModel = PoolManager.instrance.GetResource(model, m_bossTran, LayerMask.NameToLayer("Plane"));
                var inc = XMLManager.GetbaseInstanceDSTplt(id);
                m_bossTran.transform.localEulerAngles = new Vector3(0, inc.rotation_model, 0);
                m_bossTran.transform.localScale = new Vector3(inc.scale_model, inc.scale_model, inc.scale_model);
                // Integer division by 100 groups the instance ids, e.g. 305 / 100 = 3 gives the
                // offset (-1.5, 0, -2); other groups keep the prefab position.
                if (id / 100 == 3)
                {
                    m_bossTran.transform.localPosition = new Vector3(-1.5f, 0, -2);
                }
                else if (id / 100 == 6)
                {
                    m_bossTran.transform.localPosition = new Vector3(0.2f, 0, 3);
                }
                else if (id / 100 == 13)
                {
                    m_bossTran.transform.localPosition = new Vector3(-1.7f, 0, -2.2f);
                }
                else if (id / 100 == 19)
                {
                    m_bossTran.transform.localPosition = new Vector3(-4.5f, 0, -1.6f);
                }
                // A freshly loaded model gets its shader 0.05 s later through Invoke, while an
                // existing one is updated at once.
                Invoke("SetModelShader", 0.05f);
            }
            else
            {
                SetModelShader();
            }
        }
        // Lights the first GetStarNum(star) icons and hides the rest; a result of 2 lights xing_01
        // and xing_02, and anything above 3 lights all three.
        int iii = GameManager.instrance.GetStarNum(star);
        //本关卡星星数
        for (int i = 0; i < stars.Count; i++)
        {
            if (i < iii)
            {
                stars[i].SetActive(true);
            }
            else
            {
                stars[i].SetActive(false);
            }
        }
        //判断是否是最新关卡
        if (is_new)
        {
            if (null == m_newEffect)
            {
                m_newEffect = PoolManager.instrance.GetResource("FX_UI_ZhanDouGuanKa", transform);
            }
            else
            {
                m_newEffect.SetActive(true);
            }
            // When the panel animates and the id ends in 1 (301 % 10 = 1), the effect is hidden
            // and FinishAnim shows it again after 0.4 s.
            if (if_do_anim && id % 10 == 1)
            {
                m_newEffect.SetActive(false);
                Invoke("FinishAnim", 0.4f);
            }
        }
        else
        {
            // A node that is no longer newest returns its effect to the pool and drops the
            // reference, so a later call creates a fresh one.
            if (null != m_newEffect)
            {
                PoolManager.instrance.RecycleResource(m_newEffect, false);
                m_newEffect = null;
            }
        }
    }
    /// <summary>
    /// For each skin and material, an open node restores the shader saved at the same indices in
    /// originalShader and a locked node gets the gray shader; models without GetPlayActionEffect
    /// are left unchanged.
    /// </summary>
    private void SetModelShader()
    {
        var play = m_bossModel.GetComponentInChildren<GetPlayActionEffect>();
        if (null != play)
        {
            for (int p_skin = 0; p_skin < play.skin.Length; ++p_skin)
            {
                for (int p_mat = 0; p_mat < play.skin[p_skin].materials.Length; ++p_mat)
                {
                    play.skin[p_skin].materials[p_mat].shader = m_isCanInInstance ? play.originalShader[p_skin, p_mat] : m_modelGrayShader;
                }
            }
        }
    }
    /// <summary>
    /// Locked nodes only play the UnClick sound. The instance id is stored on GameManager before
    /// the level check, so it changes even when only the Lv. message is shown.
    /// </summary>
    private void DoShowInstanceMsg(GameObject obj)
    {
        if (!m_isCanInInstance)
        {
            GameManager.instrance.PlaySound("UnClick");
            return;
        }
        Debugger.Log(string.Format("副本id:{0}", m_instanceId), "#00ff00");
          
        GameManager.instrance.PlaySound("Anniu");
        GameManager.instrance.instanceId = m_instanceId;
        int levelReq = XMLManager.GetbaseInstanceDSTplt(GameManager.instrance.instanceId).level;
        if (levelReq > GameManager.uInfo.level)
        {
            UIManager.instance.CreateFlyText("[10A4E9]Lv." + levelReq + " " + XMLManager.GetContentDSTplt(1024));
            return;
        }
        TcpSend.RequestInstanceSweepMsg();
        if (!GuideManager.instance.IsCloseGuide())
        {
            GameManager.instrance.isWaitReceive = true;
        }
    }
    /// <summary>
    /// Cancels a scheduled RemoveAnimEffect, recycles any current anim effect now, and reapplies
    /// the boss shader after 0.05 s.
    /// </summary>
    public void ShowAnimEffect()
    {
        CancelInvoke("RemoveAnimEffect");
        RemoveAnimEffect();
        if (null != m_bossModel)
        {
            Invoke("SetModelShader", 0.05f);
        }
    }
    public void SetGuideEvent(System.Action action)
    {
        m_guideAction = action;
    }
    private void FinishAnim()
    {
        if (null != m_newEffect)
        {
            m_newEffect.SetActive(true);
        }
    }
    private void RemoveAnimEffect()
    {
        if (null != m_animEffect)
        {
            PoolManager.instrance.RecycleResource(m_animEffect);
            m_animEffect = null;
        }
    }
    private IEnumerator SetGuidePos()
    {
        yield return new WaitForSeconds(0.5f);
        GuideManager.instance.AddHandTip(gameObject);
    }
}
