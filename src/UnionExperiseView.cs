/*
 * Drives the union practice screen. InitPage takes a practice-info message and fills a grid of
 * hero icons and four practice slots; ShowAward clears the rewarded hero from the slots. Icons
 * call back through the static Instance during press and drag. They store the chosen hero in
 * SelectHero and upHeroId and the drop slot in upHeroPostion. ShowTypeView then opens the
 * practice-type chooser, and SendPratise sends those stored values with the picked type.
 * OpenScroll keeps the scroll view's enabled flag and modelDrag in step, so a hero drag and list
 * scrolling do not run together.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using selvavel.proto.message;

public class UnionExperiseView : View {
    /// <summary>
    /// Set in Awake to the latest instance; icons reach the view only through it.
    /// </summary>
    public static UnionExperiseView Instance;

    public UIGrid iconGrid;
    private UIScrollView scrollView;
    public HeroInfo SelectHero;
    [HideInInspector]
    public int selectId;
    private UISprite DragIcon;
    public bool modelDrag;
    public GameObject selectType;
    List<HeroData> list = new List<HeroData>();
    private HeroDetailModel model = new HeroDetailModel();
    public List<UnionIconItem> sqIconList = new List<UnionIconItem>();
    public List<UnionExperiseModelItem> sqHeroInfoList = new List<UnionExperiseModelItem>();
    /// <summary>
    /// Four type choices, filled in Awake from the normal, middle, advance and special children and
    /// refreshed together by ShowTypeView.
    /// </summary>
    private UnionSelectItem[] selectItem = new UnionSelectItem[4];
    /// <summary>
    /// Counts pooled icons so each new one is named by its creation order: 0, 1, 2 and so on.
    /// </summary>
    private int iconIndex;
    /// <summary>
    /// Slot number parsed from the name of the model collider an icon was released on; read by
    /// SendPratise.
    /// </summary>
    public int upHeroPostion;
    public int upHeroId;
    void Awake() {
        Instance = this;
        iconGrid = transform.FindChild("HeroPanel/move/ScrollVIew/IconList").gameObject.GetComponent<UIGrid>();
        scrollView = transform.FindChild("HeroPanel/move/ScrollVIew").GetComponent<UIScrollView>();
        DragIcon = transform.FindChild("HeroPanel/DragIcon").GetComponent<UISprite>();
        selectType = transform.FindChild("ExperiseType").gameObject;
        selectItem[0] = transform.FindChild("ExperiseType/BG/ExpersiType/normal").GetComponent<UnionSelectItem>();
        selectItem[1] = transform.FindChild("ExperiseType/BG/ExpersiType/middle").GetComponent<UnionSelectItem>();
        selectItem[2] = transform.FindChild("ExperiseType/BG/ExpersiType/advance").GetComponent<UnionSelectItem>();
        selectItem[3] = transform.FindChild("ExperiseType/BG/ExpersiType/special").GetComponent<UnionSelectItem>();
        iconIndex = 0;
        UIEventListener.Get(transform.FindChild("ExperiseType/BG/CloseBtn").gameObject).onClick = CloseSelectView;
    }
    public override void InitPage(params object[] args) {
        ResPracticeInfoMsg msg = (ResPracticeInfoMsg)args[0];
        // Hides the type chooser so a refresh never leaves it open over new data.
        CloseSelectView(null);
        list.Clear();
        model.ComparePrasise(ref list, msg.practiceHeroInfos);
        list.Sort();
        int num = list.Count;
        // Icons are only created on the first call and later calls reuse them, so the sorted list
        // must not hold more heroes than were loaded the first time.
        if (sqIconList.Count == 0) {
            for (int i = 0; i < num; i++) {
                LoadItem(list[i]);
            }
            iconGrid.Reposition();
        }
        for (int i = 0; i < num; i++) {
            sqIconList[i].SetInfo(list[i]);
        }
        // Slot positions in the message run 1 to 4 and map to sqHeroInfoList indexes 0 to 3; for
        // example, position 3 fills index 2. A slot with no matching entry is shown empty, with
        // zero id, time and type.
        for (int i = 0; i < 4; i++) {
            bool open = false;
            for (int j = 0; j < msg.practiceHeroInfos.Count; j++) {
                if (msg.practiceHeroInfos[j].position == i + 1) {
                    sqHeroInfoList[i].ShowInfo(msg.practiceHeroInfos[j].heroId, msg.practiceHeroInfos[j].overTime, msg.practiceHeroInfos[j].type, i + 1);
                    open = true;
                    break;
                }
            }
            if (!open) {
                sqHeroInfoList[i].ShowInfo(0, 0, 0, i + 1);
            }
        }
    }
    public void ShowTypeView() {
        selectType.gameObject.SetActive(true);
        for (int i = 0; i < selectItem.Length; i++) {
            selectItem[i].ShowSelectType();
        }
    }
    public void ShowAward(ResAwardPracticeMsg award) {
        GameObject prefab = PoolManager.instrance.GetResource("UI_UnionpratiseAward", transform.parent, LayerMask.NameToLayer("UI"));
        UnionPratiseAward pratiseAward = prefab.GetComponent<UnionPratiseAward>();
        pratiseAward.SetInfo(award);
        // The hero id comes from the first reward entry's uId looked up in GameManager.heroDic; if
        // it is not found it stays 0, and that 0 is passed on to every slot and icon.
        int heroId = 0;
        for (int i = 0; i < sqHeroInfoList.Count; i++) {
            if (GameManager.heroDic.ContainsKey(award.heroRewardMsg[0].uId)) {
                heroId = GameManager.heroDic[award.heroRewardMsg[0].uId].heroId;
            }
            sqHeroInfoList[i].CloseModel(heroId);
        }
        for (int i = 0; i < sqIconList.Count; i++) {
            sqIconList[i].UpdateIcon(heroId);
        }
    }
    void CloseSelectView(GameObject obj) {
        selectType.gameObject.SetActive(false);
    }
    void LoadItem(HeroData tInfo) {
        GameObject prefab = PoolManager.instrance.GetResource("UI_pratiseIconItem", iconGrid.transform, -1);
        prefab.name = iconIndex.ToString();
        iconIndex++;
        UnionIconItem iconItem = prefab.GetComponent<UnionIconItem>();
        sqIconList.Add(iconItem);
    }

    public void ResetPanel() {
        // Once the list has been dragged beyond these x bounds it is snapped back, either to the
        // far end through SetDragAmount(1, 0) or to the start through ResetPosition. Scrolling is
        // re-enabled in both cases.
        if (scrollView.transform.localPosition.x < -3000f) {
            OpenScroll(true);
            scrollView.SetDragAmount(1, 0, false);
        }
        if (scrollView.transform.localPosition.x > 98) {
            OpenScroll(true);
            scrollView.ResetPosition();
        }
    }
    public void OpenScroll(bool isOpen) {
        if (isOpen) {
            scrollView.enabled = true;
            modelDrag = true;
        }
        else {
            scrollView.enabled = false;
            modelDrag = false;
        }
    }
    public void DragHeroIcon(string spriName) {
        // Reassigns the sprite only when it changes, then shows the floating icon at full alpha
        // under the mouse. DragHeroIconEnd hides it again with alpha 0 rather than disabling it.
        if (DragIcon.spriteName != spriName) {
            DragIcon.spriteName = spriName;
        }
        DragIcon.alpha = 1;
        DragIcon.transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
    }
    public void DragHeroIconEnd() {
        DragIcon.alpha = 0;
    }
    /// <summary>
    /// Uses the hero from the last press and the slot from the last release, so it is meaningful
    /// only after a drop on a slot.
    /// </summary>
    public void SendPratise(int type) {
        TcpSend.ReqGangPracticeInfo(upHeroId, type, upHeroPostion);
    }
    public void ShowArrow(bool isOpen) {
        for (int i = 0; i < sqHeroInfoList.Count; i++) {
            sqHeroInfoList[i].ShowArror(isOpen);
        }
    }

    public bool IsScrollOpen() {
        return scrollView.enabled;
    }
    /// <summary>
    /// 星级 降序
    /// </summary>
    /// <param name="tList"></param>
    void SortByStar(ref List<HeroInfo> tList) {
        tList.Sort((p, q) => {
            if (p.star > q.star) {
                return -1;
            }
            return 1;
        });
    }
    void SortByStar(ref List<T_base_hero_Template> tList) {
        tList.Sort((p, q) => {
            if (p.star > q.star) {
                return -1;
            }
            return 1;
        });
    }
}
