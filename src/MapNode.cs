/*
 * A chapter button on a horizontally scrolling map. Awake caches child widgets by path, takes the
 * map root from the grandparent, and sends the collider's click, press and drag events to
 * handlers. Press and drag go through the MapOnDrag base class, which moves and slides the map.
 * SetInfo must run before the node shows real data: it fills the name, stars, lock or new badges
 * and the area tint. A click stores the chapter id on GameManager and closes the map panel unless
 * the chapter is locked. Guide flags on GuideManager block dragging and switch the area collider
 * on or off.
 */
using UnityEngine;

public class MapNode : MapOnDrag
{
    //章节名
    UILabel m_name;
    //章节状态
    MapNodeState m_state;
    //章节星级
    UILabel m_star;
    //星级图片
    UISprite m_sprite;
    //地图
    UISprite m_map;
    //碰撞盒子
    GameObject m_collider;
    //发光体
    GameObject m_light;
    //未解锁
    GameObject m_lockObj;
    //新解锁
    GameObject m_newObj;
    //地图区域
    GameObject m_area;
    //选中图标
    GameObject m_select;
    //当前的章节ID
    int m_chapterId;
    void Awake()
    {
        m_name = this.transform.FindChild("Info/Name").GetComponent<UILabel>();
        m_star = this.transform.FindChild("Info/Star").GetComponent<UILabel>();
        m_sprite = this.transform.FindChild("Info/Star/Sprite").GetComponent<UISprite>();
        m_light = this.transform.FindChild("Light").gameObject;
        m_lockObj = this.transform.FindChild("Info/Lock").gameObject;
        m_newObj = this.transform.FindChild("Info/New").gameObject;
        m_area = this.transform.FindChild("Area").gameObject;
        // The base class moves this shared root, so dragging any node scrolls the whole map.
        mapObj = this.transform.parent.parent.gameObject;
        m_map = this.transform.FindChild("Area").GetComponent<UISprite>();
        m_collider = this.transform.FindChild("Collider").gameObject;

        // Plain assignment replaces any earlier handlers on this listener. AddEvent later adds its
        // guide handler with +=, so it must be called after Awake.
        UIEventListener.Get((m_collider)).onClick = DoOpenSection;
        UIEventListener.Get((m_collider)).onPress = DoPress;
        UIEventListener.Get((m_collider)).onDrag = DoDrag;
        UIEventListener.Get((m_collider)).onDragOut = DoDragOut;
		
		//选中
		Transform selectTra = this.transform.FindChild("Select");
        // The Select child is optional, and every use of m_select checks it for null first.
        if (null != selectTra)
        {
            m_select = selectTra.gameObject;
        }
    }

    void OnEnable()
    {   
        //默认不发光
        if (null != m_select)
        {
            m_select.SetActive(false);
        }
    }
    void Update()
    {
        LerpMove();
    }
    //设置基础信息
    public void SetInfo(T_base_chapterinfo_Template chapter_temp, int starNum, MapNodeState state, bool select)
    {
        if (chapter_temp.id == 1)
        {
            // The first chapter gets the guide's hand tip.
            GuideManager.instance.AddHandTip(this.gameObject);
        }
        //引导启动后，新手引导之外屏蔽地图点击
        if (GuideManager.instance.OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
        {
            // The area's box collider is enabled only while a guide runs. If Area has no
            // BoxCollider, nothing changes.
            BoxCollider bc = m_area.GetComponent<BoxCollider>();
            if (null != bc)
                bc.enabled = true;
        }
        else
        {
            BoxCollider bc = m_area.GetComponent<BoxCollider>();
            if (null != bc)
            {
                bc.enabled = false;
            }
        }
        m_state = state;
        m_chapterId = chapter_temp.id;
        m_name.text = chapter_temp.name;
        // Template names hold line breaks as a backslash followed by n. This turns them into real
        // newlines.
        m_name.text = m_name.text.Replace("\\n", "\n");
        // The light follows the select flag whatever the chapter state is.
        m_light.SetActive(select);
        switch (m_state)
        {
            case MapNodeState.Lock:
                m_lockObj.SetActive(true);
                m_star.gameObject.SetActive(false);
                m_newObj.gameObject.SetActive(false);
                // Locked chapters tint the area black, and the other states set it back to white,
                // so a reused node regains its colour after unlock.
                m_map.color = Color.black;
                break;
            case MapNodeState.New:
                m_lockObj.SetActive(false);
                m_star.gameObject.SetActive(false);
                m_newObj.gameObject.SetActive(true);
                m_map.color = Color.white;
                break;
            case MapNodeState.Star:
                // When starNum is 0, the label text and fill amount keep their earlier values.
                // When starNum is nonzero, the fill is starNum divided by CHAPTER_STAR: for
                // example, 6 against a CHAPTER_STAR of 9 gives about 0.67.
                if (starNum != 0)
                {
                    m_star.text = starNum.ToString();
                    m_sprite.fillAmount = (float)starNum / (float)(GlobelManager.CHAPTER_STAR);
                }
                m_lockObj.SetActive(false);
                m_star.gameObject.SetActive(true);
                m_newObj.gameObject.SetActive(false);
                m_map.color = Color.white;
                break;
        }
    }
    //打开章节
    void DoOpenSection(GameObject go)
    {
        //章节还没解锁，不能打开副本
        if ((int)m_state == (int)MapNodeState.Lock)
            return;
        // The chapter id is stored globally before the map panel is closed below.
        GameManager.instrance.curChapterMapId = m_chapterId;
		
        if (null != GuideManager.instance)
        {
            if (GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
            {
                GuideManager.instance.CloseNeedClick();
            }
        }
		
		// At these two guide path steps, the tip guide is closed and advanced.
		if(GuideManager.instance.pathIndex == 19 || GuideManager.instance.pathIndex == 8)
		{
			GuideManager.instance.CloseTipGuideDoNext();
		}
        UIManager.instance.SetState(UIState.UI_MapPanel, false);
    }
    void DoPress(GameObject go, bool state)
    {
        // Pressing stops the base slide and releasing starts it. The select highlight shows only
        // while the press is held.
        PressAction(state);
        if (null != m_select)
        {
            m_select.SetActive(state);
        }

    }
    void DoDrag(GameObject go, Vector2 vect)
    {
        //新手引导的时候屏蔽拖拽
        if (GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
        {
            return;
        }
        // During a guide the map stays still, but press and release still reach PressAction.
        DragAction(vect);
    }
    void DoDragOut(GameObject obj)
    {
        if (null != m_select)
        {
            m_select.SetActive(false);
        }
    }
    //引导添加点击事情
    public void AddEvent(bool addFlag)
    {
        // Each true call adds the handler once more, so every add needs a matching false call to
        // remove it fully.
        if (addFlag == true)
        {
            UIEventListener.Get(m_collider).onClick += GuideTipsEvent;
        }
        else
        {
            UIEventListener.Get(m_collider).onClick -= GuideTipsEvent;
        }
    }

    //引导弹框点击事件添加
    void GuideTipsEvent(GameObject obj)
    {
        //打开Tip
        if (GuideManager.instance.m_OpenGuide)
        {
            // Only m_OpenGuide closes the tip. The special guide flag alone does nothing here.
            GuideManager.instance.CloseTipObj(null);
        }
    }
}
