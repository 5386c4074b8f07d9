/*
 * Builds the chapter map. Awake caches 21 MapNode children, and InitPage walks the chapter table
 * to give each node its star total, lock state and current-chapter flag. InitPage then scrolls the
 * current chapter's node into view, using the newest instance's chapter when none is set. The map
 * collider is switched on by InitPage and off again in OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapPanelView : View 
{
    private GameObject m_map;
    private GameObject m_MaoCollider;
    private List<MapNode> m_nodes = new List<MapNode>();

    void Awake() 
	{
        m_MaoCollider = base.transform.FindChild("Panel/MapCollider").gameObject;
        m_map = base.transform.FindChild("Panel/Map").gameObject;
        // Nodes MapNode_1 to MapNode_21 are matched to chapters by position, so a chapter table
        // with a 22nd entry would index past this list and throw.
        for (int i = 0; i < 21; i++)
        {
            string pth = "Panel/Map/List/MapNode_" + (i + 1);
            MapNode node = base.transform.FindChild(pth).GetComponent<MapNode>();
            m_nodes.Add(node);
        }
        m_MaoCollider.SetActive(false);
	}

    void OnDisable()
    {
        if (null != m_MaoCollider)
        {
            m_MaoCollider.SetActive(false);
        }
        if (GuideManager.instance.pathIndex == 7)
        {
            GuideManager.instance.HideTipGuide();
        }
    }

	public override void InitPage() 
	{        
        m_MaoCollider.SetActive(true);
        int index = 0;
        InstacneInfo instcSave = GameManager.instrance.GetNewInstance();
        int cpId = GameManager.instrance.curChapterMapId;
        if(cpId == 0)
        {
            cpId = XMLManager.GetbaseInstanceDSTplt(instcSave.id).chapter[0];
        }
        foreach (var vv in XMLManager.baseChapterInfoDS.DataSet)
        {
            int cir = 0;
            MapNodeState state = MapNodeState.Lock;
            bool open = GameManager.instrance.IsChapterOpen(vv.Value.id);
            bool ifCurMap = false;
            if (open)
            {
                // Stars are summed only over the leading run of instances that have info; the
                // first one without info ends the count.
                for (int i = 0, len = vv.Value.instance_id.Count; i < len; i++)
                {
                    InstacneInfo cur = GameManager.instrance.GetInstanceInfo(vv.Value.instance_id[i]);
                    if (cur != null)
                    {
                        cir += GameManager.instrance.GetStarNum(cur.scoreStar);
                    }
                    else
                    {
                        break;
                    }
                }
                // An open chapter is New when it holds the newest instance and that instance's
                // state is 1, otherwise Star; closed chapters stay Lock with zero stars.
                if (vv.Value.instance_id.Contains(instcSave.id) && instcSave.state == 1)
                {
                    state = MapNodeState.New;
                }
                else
                {
                    state = MapNodeState.Star;
                }
                if (vv.Value.id == cpId)
                {
                    // Shifts the map so the node sits 100 units from the left, clamped to
                    // 0..-1920; a node at x 500 gives -400, one at 50 gives 0, one at 2500 gives
                    // -1920.
                    m_map.transform.localPosition = new Vector3(100 - m_nodes[index].transform.localPosition.x, 0, 0);
                    if (m_map.transform.localPosition.x > 0)
                    {
                        m_map.transform.localPosition = Vector3.zero;
                    }
                    else if (m_map.transform.localPosition.x < -1920)
                    {
                        m_map.transform.localPosition = new Vector3(-1920, 0, 0);
                    }
                    ifCurMap = true;
                }
            }
            m_nodes[index].SetInfo(vv.Value, cir, state, ifCurMap);
            index++;
        }
        instcSave = null;
        if (GuideManager.instance.pathIndex == 7 || GuideManager.instance.pathIndex == 19
        || GuideManager.instance.pathIndex == 11 || GuideManager.instance.pathIndex == 17)
        {
            GuideManager.instance.AddHandTip(m_nodes[0].gameObject);
        }
	}

	void OnEnable () 
	{
	}
}
