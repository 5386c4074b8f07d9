/*
 * Shows one section of the current chapter map. InitPage activates the matching section object,
 * then creates and caches its instance nodes from the pool. It sets each node and the connecting
 * lines from the player's instance info, then sets the drag bounds and places the camera. On a
 * chapter's first visit with its first instance in state 1, a reveal chain runs. DoAnimation shows
 * one node and schedules FinishMove, which advances the index, starts a camera tween at the third
 * node and calls DoAnimation again until every node is shown. MapSectionNode reads the static
 * m_isDoAnimation flag to block taps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapSectionPanelView : InnerView
{
    public GameObject Cam;
    public MapSectionOnDrag dragCollider;

    /// <summary>
    /// Per map, a start and an end camera position; their x values also become the drag collider's
    /// upper and lower bounds.
    /// </summary>
    private List<List<Vector3>> m_blockPosList = new List<List<Vector3>> {
        new List<Vector3>{
            new Vector3(90, 61.5f, 60),
            new Vector3(2, 61.5f, 60)
        },

        new List<Vector3>{
            new Vector3(-11, 61.5f, -16),
            new Vector3(-120, 61.5f, -16)
        },

        new List<Vector3>{
            new Vector3(-90, 61.5f, 55),
            new Vector3(-165, 61.5f, 55)
        },

        new List<Vector3>{
            new Vector3(185, 61.5f, 112.5f),
            new Vector3(85, 61.5f, 112.5f)
        },

        new List<Vector3>{
            new Vector3(78, 61.5f, 152.5f),
            new Vector3(-33, 61.5f, 152.5f)
        },

        new List<Vector3>{
            new Vector3(-95, 61.5f, 131f),
            new Vector3(-167, 61.5f, 131f)
        },
        new List<Vector3>{
            new Vector3(185, 61.5f, -18.5f),
            new Vector3(105, 61.5f, -18.5f)
        },
    };

    /// <summary>
    /// Section objects "1_1" to "7_3" stored at (map-1)*3 + (line-1), the same key used for
    /// m_linesList and m_mapList.
    /// </summary>
    private List<GameObject> m_mapSectionList = new List<GameObject>();
    private List<List<MapLinesNode>> m_linesList = new List<List<MapLinesNode>>();
    private Dictionary<int, List<MapSectionNode>> m_mapList = new Dictionary<int, List<MapSectionNode>>();
    private GameObject m_animMask;
    private int m_index;
    private int m_lineIndex;
    private int m_tpIndex;
    public static bool m_isDoAnimation;
    public override void DoAwake()
    {
        m_animMask = transform.FindChild("AnimMask").gameObject;
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                string st = (i + 1) + "_" + (j + 1);
                var obj = transform.FindChild(st).gameObject;
                m_mapSectionList.Add(obj);
                var lineA = new List<MapLinesNode>();
                // The t < 9 check keeps nine line nodes per section, children "01" to "09".
                for (int t = 0; t < 10; t++)
                {
                    if (t < 9)
                    {
                        lineA.Add(obj.transform.FindChild("0" + (t + 1)).GetComponent<MapLinesNode>());
                    }
                }
                m_linesList.Add(lineA);
            }
        }
    }

    void OnDisable()
    {
        m_isDoAnimation = false;
    }

    public override void InitPage()
    {
        m_isDoAnimation = false;
        m_mapSectionList.ForEach(p => { p.SetActive(false); });
        // resource[0] and resource[1] are 1-based map and line numbers; "2" and "3" give m_index 1
        // and section key 1*3 + 3 - 1 = 5.
        m_index = int.Parse(XMLManager.GetBaseChapterInfoDSTplt(GameManager.instrance.curChapterMapId).resource[0]) - 1;
        m_lineIndex = int.Parse(XMLManager.GetBaseChapterInfoDSTplt(GameManager.instrance.curChapterMapId).resource[1]);
        m_mapSectionList[m_index * 3 + m_lineIndex - 1].SetActive(true);
        T_base_chapterinfo_Template mapInfo = XMLManager.GetBaseChapterInfoDSTplt(GameManager.instrance.curChapterMapId);
        // Node items are created once per section and cached; each child of tubiao pairs by order
        // with the chapter's instance list, and display_model "0" picks the plain item over the
        // boss item.
        if (!m_mapList.ContainsKey(m_index * 3 + m_lineIndex - 1))
        {
            List<MapSectionNode> sectNodeA = new List<MapSectionNode>();
            Transform tf = m_mapSectionList[m_index * 3 + m_lineIndex - 1].transform.FindChild("tubiao");
            int j = 0;
            foreach (Transform obj in tf)
            {
                var inInst = XMLManager.GetbaseInstanceDSTplt(mapInfo.instance_id[j]);
                if (inInst.display_model.Equals("0"))
                {
                    var msn = PoolManager.instrance.GetResource("UI_MapNodeItem", obj);
                    sectNodeA.Add(msn.GetComponent<MapSectionNode>());
                }
                else
                {
                    var msn = PoolManager.instrance.GetResource("UI_MapNodeBossItem", obj);
                    sectNodeA.Add(msn.GetComponent<MapSectionNode>());
                }
                j++;
            }
            m_mapList.Add(m_index * 3 + m_lineIndex - 1, sectNodeA);
        }
        dragCollider.SetInfo(m_blockPosList[m_index][0], m_blockPosList[m_index][1]);
        InstacneInfo instcSave = GameManager.instrance.GetNewInstance();
        int xx = mapInfo.instance_id.Count;
        bool ifSetCarmerPos = false;
        //设置每个关卡状态和线的状态(线的状态取决于之前关卡的状态)
        for (int i = 0; i < xx; i++)
        {
            int iii = 0;
            InstacneInfo cur = GameManager.instrance.GetInstanceInfo(mapInfo.instance_id[i]);
            if (cur != null)
            {
                iii = cur.scoreStar;
                // The reveal plays once per chapter: the mapHasDoAnim entry must be 0 and is set
                // to 1 before the animation is scheduled.
                if (i == 0 && cur.state == 1 && GameManager.mapHasDoAnim.ContainsKey(GameManager.instrance.curChapterMapId)
                    && GameManager.mapHasDoAnim[GameManager.instrance.curChapterMapId] == 0)//动画是否播放过
                {
                    GameManager.mapHasDoAnim[GameManager.instrance.curChapterMapId] = 1;
                    m_tpIndex = 0;
                    Invoke("DoAnimation", 0.2f);
                }
            }
            T_base_instance_Template inInst = XMLManager.GetbaseInstanceDSTplt(mapInfo.instance_id[i]);
            // Nodes with no instance info are passed as locked with zero stars, and only state 1
            // marks a node as newest.
            m_mapList[m_index * 3 + m_lineIndex - 1][i].SetInfo(mapInfo.instance_id[i], iii, null != cur, (null != cur && 1 == cur.state), inInst.display_model, m_isDoAnimation);
            if (m_isDoAnimation)
            {
                m_mapList[m_index * 3 + m_lineIndex - 1][i].gameObject.SetActive(false);
            }
            // Line i-1 joins instance i-1 to instance i and takes instance i's state, or 0 when
            // that instance has no info.
            if (i > 0)
            {
                int lState = 0;
                if (cur != null)
                {
                    lState = cur.state;
                }
                m_linesList[m_index * 3 + m_lineIndex - 1][i - 1].Init(lState);
            }
            //设置相机初始位置
            if (!ifSetCarmerPos && !m_isDoAnimation)
            {
                // The camera goes to the first node that is either the chosen instance or the
                // newest instance in state 1, keeping y and z from the start position; with no
                // match it uses the start position itself.
                if ((GameManager.instrance.instanceId == mapInfo.instance_id[i] ||
                    (instcSave.state == 1 && instcSave.id == mapInfo.instance_id[i])))
                {
                    ifSetCarmerPos = true;
                    Cam.transform.position = new Vector3(m_mapList[m_index * 3 + m_lineIndex - 1][i].transform.position.x, 0, 0);
                    Cam.transform.localPosition = new Vector3(Cam.transform.localPosition.x,
                        m_blockPosList[m_index][0].y, m_blockPosList[m_index][0].z);
                    dragCollider.CheckBoard();
                }
            }
        }
        if (!ifSetCarmerPos)
        {
            Cam.transform.localPosition = m_blockPosList[m_index][0];
        }
        // When the current guide step's click type is Copy2dBtn, SetGuideAction runs 0.5 s later
        // to close the tip and hide the mask.
        if (GuideManager.instance.guideInfo.ContainsKey(GuideManager.instance.stepIndex) && GuideManager.instance.guideInfo[GuideManager.instance.stepIndex].clickType == ClickType.Copy2dBtn)
        {
            if (GuideManager.instance.pathIndex == 2)
                Invoke("SetGuideAction", 0.5f);
            else
            {
                Invoke("SetGuideAction", 0.5f);
            }
        }
    }

    private void FinishMove()
    {
        m_tpIndex++;
        // Once the index passes the last node the flag clears and the chain stops.
        if (m_tpIndex >= m_mapList[m_index * 3 + m_lineIndex - 1].Count)
        {
            m_isDoAnimation = false;
        }
        else if (m_tpIndex == 2)
        {
            // The camera tween from start to end is restarted over 3 s; a newly added tween gets
            // FinishCameraMove, which unsubscribes itself when the tween finishes.
            var camTP = Cam.GetComponent<TweenPosition>();
            if (null != camTP)
            {
                camTP.from = m_blockPosList[m_index][0];
                camTP.to = m_blockPosList[m_index][1];
                camTP.PlayForward();
                camTP.ResetToBeginning();
            }
            else
            {
                camTP = Cam.AddComponent<TweenPosition>();
                EventDelegate.Add(camTP.onFinished, FinishCameraMove);
                camTP.from = m_blockPosList[m_index][0];
                camTP.to = m_blockPosList[m_index][1];
            }
            camTP.duration = 3f;
            camTP.ResetToBeginning();
            camTP.PlayForward();
        }
        if (m_tpIndex < m_mapList[m_index * 3 + m_lineIndex - 1].Count)
        {
            DoAnimation();
        }
    }
    /// <summary>
    /// Shows the node at m_tpIndex and plays its Animation and effect; FinishMove follows 0.4 s
    /// later.
    /// </summary>
    private void DoAnimation()
    {
        m_mapList[m_index * 3 + m_lineIndex - 1][m_tpIndex].gameObject.SetActive(true);
        m_mapList[m_index * 3 + m_lineIndex - 1][m_tpIndex].GetComponent<Animation>().Play();
        m_mapList[m_index * 3 + m_lineIndex - 1][m_tpIndex].GetComponent<MapSectionNode>().ShowAnimEffect();
        Invoke("FinishMove", 0.4f);
    }
    private void FinishCameraMove()
    {
        if (null == Cam.GetComponent<TweenPosition>())
            return;
        EventDelegate.Remove(Cam.GetComponent<TweenPosition>().onFinished, FinishCameraMove);
    }

    /// <summary>
    /// After 1 s the tween is reversed over 0.5 s with CloseAnimMask hooked to its finish; the mask
    /// is also hidden 6 s later either way.
    /// </summary>
    private IEnumerator StopCameraMove()
    {
        yield return new WaitForSeconds(1f);
        var tp = Cam.GetComponent<TweenPosition>();
        if (null != tp)
        {
            tp.duration = 0.5f;
            tp.PlayReverse();
            EventDelegate.Add(Cam.GetComponent<TweenPosition>().onFinished, CloseAnimMask);
        }
        yield return new WaitForSeconds(6f);
        m_animMask.SetActive(false);
    }

    /// <summary>
    /// Destroying the tween makes the next reveal add a fresh one with its finish handler.
    /// </summary>
    private void CloseAnimMask()
    {
        m_animMask.SetActive(false);
        Destroy(Cam.GetComponent<TweenPosition>());
    }

    private void SetGuideAction()
    {
        if (null != GuideManager.instance && GuideManager.instance.m_OpenGuide)
        {
            GuideManager.instance.CloseTipObj(null);
        }
        m_animMask.SetActive(false);
    }
}
