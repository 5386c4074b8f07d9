/*
 * Drives the hero half of the squad screen: a scrolling list of hero icons, placed heroes drawn at
 * their sites, and, outside Normal mode, three equipment power labels. InitHero rebuilds the
 * sorted hero list, creates pooled icons on first use, and shows or hides them by squad state. It
 * then places the line-up from the list matching m_squadState, refreshes city models when needed,
 * and schedules SetNamePos to align name panels with the models. The first grid reposition after
 * each enable resets the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;

public class SquadHeroView : MonoBehaviour {
    public UIGrid iconGrid;      
	public static HeroInfo SelectHero;         
    [HideInInspector]
    public int selectId;
    private UIScrollView scrollView;
    private UISprite DragIcon;
    private HeroDetailModel model = new HeroDetailModel();
    /// <summary>
    /// One item per sorted HeroData position, hidden ones included, so index i matches list[i].
    /// </summary>
    public List<SquadIconItem> sqIconList = new List<SquadIconItem>();
    /// <summary>
    /// 布阵界面上阵英雄信息
    /// </summary>
    public List<SquadModelInfoItem> sqHeroInfoList = new List<SquadModelInfoItem>();
    /// <summary>
    /// Reused between calls and cleared before Compare refills it.
    /// </summary>
    private List<HeroData> list = new List<HeroData>();
    /// <summary>
    /// Counts heroes with info outside Normal mode; reset on each InitHero.
    /// </summary>
    private int m_heroCount = 0;
    private int iconIndex;
    public bool modelDrag = false;
    private GameObject m_equipPowerTran;
    private List<UILabel> m_equipPowerLabList = new List<UILabel>();

    private void Awake() {
        iconGrid = transform.FindChild("move/ScrollVIew/IconList").gameObject.GetComponent<UIGrid>();
        scrollView = transform.FindChild("move/ScrollVIew").GetComponent<UIScrollView>();
        this.DragIcon = transform.FindChild("DragIcon").GetComponent<UISprite>();
        iconIndex = 0;
        iconGrid.onReposition = ResetPosition;
        m_equipPowerTran = transform.FindChild("EquipPower").gameObject;
        // Expects children named 0, 1 and 2 under EquipPower, one label per equipment power entry.
        for (int i = 0; i < 3; i++) {
            this.m_equipPowerLabList.Add(m_equipPowerTran.transform.FindChild(i.ToString()).GetComponent<UILabel>());
        }
    }

    /// <summary>
    /// 界面关闭时重置标记
    /// </summary>
    private void OnDisable() {
        // Re-arms the one-time reset so the first reposition after reopening resets the scroll
        // view again.
        isInit = true;
    }

    /// <summary>
    /// 界面打开后首次排列时重置列表位置
    /// </summary>
    bool isInit = true;
    private void ResetPosition() {
        if (isInit) {
            this.scrollView.ResetPosition();
            // After resetting, Press(true) is sent to the scroll view and isInit cleared, so later
            // repositions leave the scroll position alone.
            this.scrollView.Press(true);
            isInit = false;
        }
    }

    /// <summary>
    /// 初始布阵队列
    /// </summary>
    public void InitHero(int inline = -1) {
        list.Clear();
        model.Compare(ref list);
        list.Sort();
        int Count = list.Count;
        // Items are created once and empty; the loop below fills them. Later calls reuse them by
        // index, so the hero count must not exceed the items already made.
        if (sqIconList.Count == 0) {
            for (int i = 0; i < Count; i++) {
                LoadItem(list[i]);
            }
        }
        m_heroCount = 0;
        //显示可上阵的英雄
        for (int i = 0; i < Count; i++) {
            // Normal mode lists every hero; other modes list only entries with info, counting them
            // in m_heroCount.
            if (UIManager.instance.m_squadState == SquadState.Normal) {
                if (!sqIconList[i].gameObject.activeSelf) {
                    sqIconList[i].gameObject.SetActive(true);
                }
                sqIconList[i].SetInfo(list[i]);
            } else {
                if (list[i].info != null) {
                    m_heroCount++;
                    if (!sqIconList[i].gameObject.activeSelf) {
                        sqIconList[i].gameObject.SetActive(true);
                    }
                    sqIconList[i].SetInfo(list[i]);
                } else {
                    sqIconList[i].gameObject.SetActive(false);
                }
            }
        }
        // Repositioning also triggers ResetPosition through onReposition.
        iconGrid.Reposition();


        //隐藏所有下阵英雄
        for (int i = 0; i < GlobelManager.MAX_INLINE_HERO_NUM; i++) {
            // All sites are hidden first; each placed hero then turns on the slot at its siteId,
            // which must be a valid index.
            sqHeroInfoList[i].gameObject.SetActive(false);
        }
        if (UIManager.instance.m_squadState == SquadState.RelicAttack) {
            //显示上阵英雄
            Count = GameManager.instrance.m_relicAttackHeroUpList.Count;
            for (int i = 0; i < Count; i++) {
                int site = GameManager.instrance.m_relicAttackHeroUpList[i].siteId;
                sqHeroInfoList[site].gameObject.SetActive(true);
                sqHeroInfoList[site].ShowInfo(GameManager.instrance.m_relicAttackHeroUpList[i]);
            }
            // Relic modes read equipment power from UIManager.m_relicEquipPower; arena and ladder
            // use GameManager's arrays, each read at indexes 0 to 2.
            m_equipPowerTran.SetActive(true);
            for (int i = 0; i < m_equipPowerLabList.Count; i++) {
                m_equipPowerLabList[i].text = UIManager.instance.m_relicEquipPower[i].ToString();
            }
        } else if (UIManager.instance.m_squadState == SquadState.RelicDefence) {
            //显示上阵英雄
            Count = GameManager.instrance.m_relicDefHeroUpList.Count;
            for (int i = 0; i < Count; i++) {
                int site = GameManager.instrance.m_relicDefHeroUpList[i].siteId;
                sqHeroInfoList[site].gameObject.SetActive(true);
                sqHeroInfoList[site].ShowInfo(GameManager.instrance.m_relicDefHeroUpList[i]);
            }
            m_equipPowerTran.SetActive(true);
            for (int i = 0; i < m_equipPowerLabList.Count; i++) {
                m_equipPowerLabList[i].text = UIManager.instance.m_relicEquipPower[i].ToString();
            }
        } else if (UIManager.instance.m_squadState == SquadState.ArenaDefence) {
            //显示上阵英雄
            Count = GameManager.instrance.m_arenaDefHeroUpList.Count;
            for (int i = 0; i < Count; i++) {
                int site = GameManager.instrance.m_arenaDefHeroUpList[i].siteId;
                sqHeroInfoList[site].gameObject.SetActive(true);
                sqHeroInfoList[site].ShowInfo(GameManager.instrance.m_arenaDefHeroUpList[i]);
            }
            m_equipPowerTran.SetActive(true);
            for (int i = 0; i < m_equipPowerLabList.Count; i++) {
                m_equipPowerLabList[i].text = GameManager.instrance.m_arenaEquipPower[i].ToString();
            }
        } else if (UIManager.instance.m_squadState == SquadState.LadderDefence) {
            //显示上阵英雄
            Count = GameManager.instrance.m_ladderDefHeroUpList.Count;
            for (int i = 0; i < Count; i++) {
                int site = GameManager.instrance.m_ladderDefHeroUpList[i].siteId;
                sqHeroInfoList[site].gameObject.SetActive(true);
                sqHeroInfoList[site].ShowInfo(GameManager.instrance.m_ladderDefHeroUpList[i]);
            }
            m_equipPowerTran.SetActive(true);
            for (int i = 0; i < m_equipPowerLabList.Count; i++) {
                m_equipPowerLabList[i].text = GameManager.instrance.m_ladderEquipPower[i].ToString();
            }
        } else {
            //显示上阵英雄
            Count = GameManager.lineUpHeroList.Count;
            for (int i = 0; i < Count; i++) {
                int site = GameManager.lineUpHeroList[i].siteId;
                sqHeroInfoList[site].gameObject.SetActive(true);
                sqHeroInfoList[site].ShowInfo(GameManager.lineUpHeroList[i]);
            }
            // Normal mode hides the equipment power labels.
            m_equipPowerTran.SetActive(false);
        }


        // Models are refreshed only when inline is not -1, SelectTag is -1, or a non-Normal mode
        // is active; inLineOperation is then set back to -1.
        if (inline != -1 //出战
            || SquadView.Instance.SelectTag == -1 //上阵
            || UIManager.instance.m_squadState == SquadState.RelicAttack
            || UIManager.instance.m_squadState == SquadState.RelicDefence
            || UIManager.instance.m_squadState == SquadState.ArenaDefence
            || UIManager.instance.m_squadState == SquadState.LadderDefence) {
            CityView.instance.UpdateHeroModel();/* 模型发生变化时在调用 */
            SquadView.Instance.inLineOperation = -1;
        }
        // Called by name after 0.2 seconds, so renaming SetNamePos breaks this without a compile
        // error.
        base.Invoke("SetNamePos", 0.2f);
    }

    /// <summary>
    /// 多次穿戴装备后计算数据排序
    /// </summary>
    public void ReInitHero() {
        // Re-sorts and reapplies data to existing items by index without changing visibility or
        // repositioning; sqIconList must be at least as long as the list.
        list.Clear();
        model.Compare(ref list);
        list.Sort();
        for (int i = 0; i < list.Count; i++) {
            sqIconList[i].SetInfo(list[i]);
        }
    }

    private void SetNamePos() {
        // Same alignment as SquadArmyView.InitHero: only slots with a model get their y moved to
        // the height SetHeroShowInfo returns.
        int sqCount = CityView.instance.m_PosParent.Length;
        for (int i = 0; i < sqCount; i++) {
            if (i < CityView.instance.m_GameObj.Length) {
                if (CityView.instance.m_GameObj[i] != null) {
                    Vector3 result = CityView.instance.m_GameObj[i].GetComponent<SpinWithMouse1>().SetHeroShowInfo();
                    sqHeroInfoList[i].transform.position = new Vector3(sqHeroInfoList[i].transform.position.x, result.y, 0);
                }
            }
        }
    }

    /// <summary>
    /// 列表滑动是否开启
    /// </summary>
    public bool IsScrollOpen() { return this.scrollView.enabled;}

    /// <summary>
    /// 设置位置
    /// </summary>
    public void ResetPanel()
    {
	     // Unlike the army view, scrolling is always reopened, with no position check or reset.
	     this.OpenScroll(true);
    }

    /// <summary>
    /// 是否开启滑动界面
    /// </summary>
    public void OpenScroll(bool isOpen) {
        if (isOpen) {
            scrollView.enabled = true;
            // modelDrag always mirrors scrollView.enabled.
            this.modelDrag = true;
        } else {
            scrollView.enabled = false;
            this.modelDrag = false;
        }
    }

    public void DragHeroIcon(string spriName) {
        if (this.DragIcon.spriteName != spriName) {
            this.DragIcon.spriteName = spriName;
        }
        this.DragIcon.alpha = 1;
        // Places the icon at the pointer through the current UI camera; alpha 1 shows it and
        // DragHeroIconEnd hides it with alpha 0.
        this.DragIcon.transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
    }
    public void DragHeroIconEnd() {
        this.DragIcon.alpha = 0;
    }

    /// <summary>
    /// 排序
    /// </summary>
    private void SortByStar(ref List<HeroInfo> tList) {
        // Orders by star, highest first; the comparer returns 1 whenever p's star is not higher,
        // ties included.
        tList.Sort(delegate(HeroInfo p, HeroInfo q) {
            if (p.star > q.star)
                return -1;
            else
                return 1;
        });
    }

    /// <summary>
    /// Same star ordering, for hero templates.
    /// </summary>
    private void SortByStar(ref List<T_base_hero_Template> tList) {
        tList.Sort(delegate(T_base_hero_Template p, T_base_hero_Template q) {
            if (p.star > q.star)
                return -1;
            else
                return 1;
        });
    }

    /// <summary>
    /// 动态加载Item
    /// </summary>
    private void LoadItem(HeroData tInfo) {
        GameObject obj = PoolManager.instrance.GetResource("UI_SquadIconItem", iconGrid.transform);
        // Named by a running counter that is never reset; no info is set here, InitHero fills it.
        obj.name = iconIndex.ToString();
        iconIndex++;
        SquadIconItem bag = obj.GetComponent<SquadIconItem>();
        sqIconList.Add(bag);
    }
}
