/*
 * One hero icon in the practice list: it shows the hero's stars, name, level and practice state,
 * and turns press, drag and release into a placement on UnionExperiseView.Instance. A press
 * selects an owned hero that is not in line and shows the slot arrows. Dragging out of the area
 * named IconArea stops list scrolling and shows the floating icon. Releasing over a collider
 * tagged ClickModel records that slot and opens the type chooser. A release then clears the
 * selection, hides the arrows and re-enables scrolling, and drag end snaps the list back and hides
 * the floating icon.
 */
using UnityEngine;

public class UnionIconItem : MonoBehaviour {
    /// <summary>
    /// Both SetInfo overloads set this to 1, the value the press and drag handlers require before
    /// routing events.
    /// </summary>
    private int iconType = 1;
    /// <summary>
    /// hero
    /// </summary>
    public UISprite mHeroIcon;
    public UILabel mHeroLv;
    public UILabel mName;
    public UILabel consume;
    public UISprite consumeActive;
    public UISprite job;
    public UILabel upingFlag;
    public UISprite[] m_heroStar = new UISprite[5];
    public UIGrid StarParent;
    private HeroInfo mHeroInfo;
    private GameObject mExperising;
    private UIDragScrollView m_dragscroll;
    private int heroId;
    /// <summary>
    /// True once the current drag has left IconArea; the floating icon follows the pointer only
    /// while it is set.
    /// </summary>
    private bool pressOut;
    /// <summary>
    /// Becomes true when a press lasts 0.15 seconds, which tells a long press apart from a tap.
    /// </summary>
    private bool isPressType;
    void Awake() {
        GetUI();
        mExperising = transform.FindChild("experising").gameObject;
        m_dragscroll = gameObject.GetComponent<UIDragScrollView>();
        UIEventListener.Get(gameObject).onPress = PressIcon;
        UIEventListener.Get(gameObject).onClick = ClickHeroIcon;
        UIEventListener.Get(gameObject).onDrag = DragIcon;
        UIEventListener.Get(gameObject).onDragEnd = DragIconEnd;
        // Stars stay hidden until ShowStar fills them through UIManager.SetStar.
        for (int i = 0; i < m_heroStar.Length; i++) {
            m_heroStar[i].gameObject.SetActive(false);
        }
    }
    public void GetUI() {
        mHeroIcon = GetComponent<UISprite>();
        // Star sprites are looked up from children named 0 to 4 under the Stars node.
        for (int i = 0; i < 5; i++) {
            m_heroStar[i] = transform.FindChild("Born/TitleTable/Stars/" + i.ToString()).GetComponent<UISprite>();
        }
        mHeroLv = transform.FindChild("Born/HeroLv").GetComponent<UILabel>();
        mName = transform.FindChild("Born/Name").GetComponent<UILabel>();
        consume = transform.FindChild("Born/consume").GetComponent<UILabel>();
        consumeActive = transform.FindChild("Born/consume/active").GetComponent<UISprite>();
        job = transform.FindChild("Born/job").GetComponent<UISprite>();
        mHeroLv = transform.FindChild("Born/HeroLv").GetComponent<UILabel>();
        StarParent = transform.FindChild("Born/TitleTable/Stars").GetComponent<UIGrid>();
    }

    public void ShowStar(bool isOpen, int starNum) {
        if (!isOpen) {
            StarParent.gameObject.SetActive(false);
        }
        else {
            StarParent.gameObject.SetActive(true);
            UIManager.instance.SetStar(m_heroStar, starNum);
            // Repositions the grid after SetStar so the shown stars are laid out without gaps.
            StarParent.Reposition();
        }
    }
    public void SetInfo(HeroData data) {
        iconType = 1;
        mHeroInfo = data.info;
        consume.gameObject.SetActive(false);
        job.gameObject.SetActive(false);
        // An inline value of 1 or more shows the in-practice marker; a value of exactly 1 also
        // darkens the head to black below.
        mExperising.SetActive(data.inline >= 1);
        if (mHeroInfo != null) {
            gameObject.name = mHeroInfo.heroId.ToString();
            ShowStar(true, mHeroInfo.star);
            mHeroIcon.spriteName = data.template.head_pic;
            if (data.inline == 1) {
                mHeroIcon.color = Color.black;
            }
            else {
                mHeroIcon.color = Color.white;
            }
            mName.color = UIManager.instance.getHeroColor(mHeroInfo.quality);
            ComTool.SetReplaceLabel(mName, 844, data.template.name);
            mHeroLv.gameObject.SetActive(true);
            mHeroLv.text = mHeroInfo.level.ToString();
        }
        else {
            // With no HeroInfo, the hero is drawn from its template instead, in black and without
            // a level. mHeroInfo stays null, so a press cannot select it.
            SetInfo(data.template);
        }
        // During the listed guide steps, drag-scrolling on the icon is disabled so the list cannot
        // move under the guide.
        if (null != GuideManager.instance &&
            (GuideManager.instance.pathIndex == 14 || GuideManager.instance.pathIndex == 18 ||
            GuideManager.instance.SpecialpathIndex == 14 || GuideManager.instance.SpecialpathIndex == 15)) {
            m_dragscroll.enabled = false;
        }
        else {
            m_dragscroll.enabled = true;
        }
    }

    public void UpdateIcon(int heroId) {
    }
    /// <summary>
    /// Shows a hero from its template alone and stores the template id in heroId.
    /// </summary>
    public void SetInfo(T_base_hero_Template info) {
        UIManager.instance.SetStar(m_heroStar, info.star);
        gameObject.name = info.id.ToString();
        iconType = 1;
        heroId = info.id;
        mHeroIcon.spriteName = info.head_pic;
        mHeroIcon.color = Color.black;
        mName.color = UIManager.instance.getHeroColor(info.quality);
        ComTool.SetReplaceLabel(mName, 844, info.name);
        mHeroLv.gameObject.SetActive(false);
    }
    /// <summary>
    /// 按住英雄icon
    /// </summary>
    /// <param name="isPress"></param>
    private void PressHeroIcon(bool isPress) {
        if (isPress) {
            pressOut = false;
            // Selects only when no hero is selected yet and this hero is not in line, so a second
            // press during an active drag does not replace the selection.
            if (mHeroInfo != null && UnionExperiseView.Instance.SelectHero == null && mHeroInfo.inLine != 1) {
                UnionExperiseView.Instance.ShowArrow(true);
                UnionExperiseView.Instance.SelectHero = mHeroInfo;
                UnionExperiseView.Instance.upHeroId = mHeroInfo.heroId;
            }
        }
        else {
            // On release, all colliders under the pointer are checked, and the first one tagged
            // ClickModel gives the slot. Its GameObject name must parse as an integer, or
            // int.Parse throws.
            RaycastHit[] hits = Physics.RaycastAll(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
            bool canPick = mHeroInfo != null && mHeroInfo.inLine != 1;
            for (int i = 0; canPick && i < hits.Length; i++) {
                if (hits.Length > 0 && hits[i].collider.gameObject.CompareTag("ClickModel")) {
                    UnionExperiseView.Instance.upHeroPostion = int.Parse(hits[i].collider.gameObject.name);
                    UnionExperiseView.Instance.ShowTypeView();
                    break;
                }
            }
            // These run on every release, whether or not a slot was hit, so the view always
            // returns to its idle state.
            UnionExperiseView.Instance.SelectHero = null;
            UnionExperiseView.Instance.ShowArrow(false);
            UnionExperiseView.Instance.OpenScroll(true);
        }
    }
    /// <summary>
    /// 拖住英雄的Icon
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="v2"></param>
    private void DragHero(GameObject obj, Vector2 v2) {
        if (mHeroInfo != null && pressOut) {
            UnionExperiseView.Instance.DragHeroIcon(mHeroIcon.spriteName);
        }
        // While the list can still scroll, leaving every collider named IconArea switches to a
        // hero drag: scrolling stops and pressOut is set, so the floating icon appears from the
        // next drag event on.
        if (UnionExperiseView.Instance.IsScrollOpen()) {
            RaycastHit[] hits = Physics.RaycastAll(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), Mathf.Infinity);
            bool flag = true;
            for (int i = 0; i < hits.Length; i++) {
                if (hits.Length > 0 && hits[i].collider.gameObject.name == "IconArea") {
                    flag = false;
                }
            }
            if (flag) {
                UnionExperiseView.Instance.OpenScroll(false);
                pressOut = true;
            }
        }
    }
    /// <summary>
    /// 结束拖动英雄的ICON
    /// </summary>
    /// <param name="obj"></param>
    private void DragHeroEnd(GameObject obj) {
        UnionExperiseView.Instance.ResetPanel();
        UnionExperiseView.Instance.DragHeroIconEnd();
    }
    /// <summary>
    /// 点击 英雄的ICON
    /// </summary>
    /// <param name="obj"></param>
    private void ClickHeroIcon(GameObject obj) {
        if (isPressType) {
            return;
        }
    }
    private void ChangeType() {
        isPressType = true;
    }
    /// <summary>
    /// A press starts a 0.15 second timer for ChangeType, and releasing earlier cancels it, leaving
    /// isPressType false. Touch-UI state is set on press and cleared on release.
    /// </summary>
    private void PressIcon(GameObject obj, bool isPress) {
        if (isPress) {
            UIManager.instance.SetTouchUI(true);
            isPressType = false;
            Invoke("ChangeType", 0.15f);
        }
        else {
            UIManager.instance.SetTouchUI(false);
            CancelInvoke("ChangeType");
        }
        if (iconType == 1) {
            PressHeroIcon(isPress);
        }
    }
    private void DragIcon(GameObject obj, Vector2 v2) {
        if (iconType == 1) {
            DragHero(obj, v2);
        }
    }
    private void DragIconEnd(GameObject obj) {
        if (iconType == 1) {
            DragHeroEnd(obj);
        }
    }

}
