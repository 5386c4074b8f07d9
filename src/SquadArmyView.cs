/*
 * Drives the army half of the squad screen: a scrolling list of army icons, placed armies drawn at
 * their sites, and up to three halo entries. ShowView reads the sorted army list, fills the icons,
 * then shows placed armies and halos from the lists matching UIManager's m_squadState (relic
 * attack, relic defence, arena defence, ladder defence, or the normal line-up). AddUpArmy and
 * RemoveUpArmy change the line-up and send it through TcpSend. The drag methods move a floating
 * icon that follows the pointer.
 */
using UnityEngine;
using System.Collections.Generic;

public class SquadArmyView : MonoBehaviour {
    public UIGrid iconGrid;
    private int iconIndex;
    public bool isOpen;
    public static ArmyInfo SelectArmy;
    public int selectId;
    private UIScrollView scrollView;
    private UISprite DragIcon;
    private HeroDetailModel model = new HeroDetailModel();
    /// <summary>
    /// One SquadIconItem per sorted ArmyData position, hidden ones included, so index i matches
    /// list[i] in ShowView.
    /// </summary>
    public List<SquadIconItem> sqIconList = new List<SquadIconItem>();
    public List<SquadModelInfoItem> sqHeroInfoList = new List<SquadModelInfoItem>();
    public int isSwitch = 0;
    public UILabel halosTitle;
    public UILabel[] haloNames = new UILabel[3];
    public UISprite[] haloIcons = new UISprite[3];
    private List<HalosSortData> halosDataList = new List<HalosSortData>();

    private void Awake() {
        iconIndex = 0;
        iconGrid = transform.FindChild("move/ScrollVIew/IconList").gameObject.GetComponent<UIGrid>();
        scrollView = transform.FindChild("move/ScrollVIew").GetComponent<UIScrollView>();
        this.DragIcon = transform.FindChild("DragIcon").GetComponent<UISprite>();
    }

    public static List<EmbattleInfo> tempArmyUpList = new List<EmbattleInfo>();

    /// <summary>
    /// 初始小兵队列
    /// </summary>
    public void InitHero() {
        ShowView();
        // Loops over the city's position slots but only reads models within m_GameObj's length,
        // skipping empty slots.
        int sqCount = CityView.instance.m_PosParent.Length;
        for (int i = 0; i < sqCount; i++) {
            if (i < CityView.instance.m_GameObj.Length) {
                if (CityView.instance.m_GameObj[i] != null) {
                    Vector3 result = CityView.instance.m_GameObj[i].GetComponent<SpinWithMouse1>().SetHeroShowInfo();
                    // Keeps the panel's x and moves its y to the height SetHeroShowInfo returns
                    // for that model, with z forced to 0.
                    sqHeroInfoList[i].transform.position = new Vector3(sqHeroInfoList[i].transform.position.x, result.y, 0);
                    sqHeroInfoList[i].SortHalo();
                }
            }
        }
        // The special guide tip is closed only at path 15, step 2.
        if (GuideManager.instance.m_OpebSpecialGuide && GuideManager.instance.SpecialpathIndex == 15 && GuideManager.instance.SpecialstepIndex == 2) {
            GuideManager.instance.CloseSpecialTipObj(null);
        }
    }

    /// <summary>
    /// 显示小兵布阵部
    /// </summary>
    private void ShowView() {
        //获取小兵列表
        List<ArmyData> list = new List<ArmyData>();
        // Compare fills the list, which Sort then orders by ArmyData's own comparison.
        model.Compare(ref list);
        list.Sort();
        int count = list.Count;
        // The first showing creates one pooled item per army and repositions the grid; later calls
        // reuse sqIconList by index, so the army count must not exceed the items already made.
        if (sqIconList.Count == 0) {
            for (int i = 0; i < count; i++) {
                LoadItem(list[i]);
            }
            iconGrid.Reposition();
        } else {
            for (int i = 0; i < count; i++) {
                // Normal mode lists every army; the other modes show only entries whose info is
                // set and hide the rest.
                if (UIManager.instance.m_squadState == SquadState.Normal
                    || list[i].info != null) {
                    sqIconList[i].gameObject.SetActive(true);
                    sqIconList[i].SetInfo(list[i]);
                } else {
                    sqIconList[i].gameObject.SetActive(false);
                }
            }
        }
        //隐藏所有下阵小兵
        for (int i = 0; i < GlobelManager.MAX_INLINE_ARMY_NUM; i++) {
            // Every slot is hidden first so sites no longer used stop showing an earlier army.
            sqHeroInfoList[i].gameObject.SetActive(false);
        }
        //显示上阵小兵
        if (UIManager.instance.m_squadState == SquadState.RelicAttack) {
            this.SetArmyInfo(GameManager.instrance.m_relicAttackArmyUpList);
        } else if (UIManager.instance.m_squadState == SquadState.RelicDefence) {
            this.SetArmyInfo(GameManager.instrance.m_relicDefArmyUpList);
        } else if (UIManager.instance.m_squadState == SquadState.ArenaDefence) {
            this.SetArmyInfo(GameManager.instrance.m_arenaDefArmyUpList);
        } else if (UIManager.instance.m_squadState == SquadState.LadderDefence) {
            this.SetArmyInfo(GameManager.instrance.m_ladderDefArmyUpList);
        } else {
            this.SetArmyInfo(GameManager.lineUpArmyList);
        }

        //刷新光环信息
        this.halosDataList.Clear();
        if (UIManager.instance.m_squadState == SquadState.RelicAttack) {
            this.SetHaloInfo(GameManager.instrance.m_relicAttackHeroUpList);
        } else if (UIManager.instance.m_squadState == SquadState.RelicDefence) {
            this.SetHaloInfo(GameManager.instrance.m_relicDefHeroUpList);
        } else if (UIManager.instance.m_squadState == SquadState.ArenaDefence) {
            this.SetHaloInfo(GameManager.instrance.m_arenaDefHeroUpList);
        } else if (UIManager.instance.m_squadState == SquadState.LadderDefence) {
            this.SetHaloInfo(GameManager.instrance.m_ladderDefHeroUpList);
        } else {
            this.SetHaloInfo(GameManager.lineUpHeroList);
        }
        this.halosDataList.Sort();
        // The title is shown only when at least one placed hero has a halo.
        this.halosTitle.enabled = this.halosDataList.Count > 0;
        // Only as many halos as there are icon slots are shown, in sorted order; e.g. two halos
        // leave the third icon off.
        for (int i = 0; i < this.haloIcons.Length; i++) {
            if (i < this.halosDataList.Count) {
                this.haloIcons[i].gameObject.SetActive(true);
                this.haloIcons[i].spriteName = this.halosDataList[i].iconStr;
                this.haloNames[i].text = this.halosDataList[i].nameStr;
                this.haloNames[i].color = UIManager.instance.getColor(this.halosDataList[i].quality);
            } else {
                this.haloIcons[i].gameObject.SetActive(false);
            }
        }
        CityView.instance.UpdateArmyModel();
        //特殊引导时关闭列表滑动
        if (GuideManager.instance.m_OpebSpecialGuide) {
            OpenScroll(false);
        }
    }

    private void SetHaloInfo(List<HeroInfo> list) {
        int count = list.Count;
        for (int i = 0; i < count; i++) {
            // Heroes with halosId 0 or less have no halo and are skipped.
            if (list[i].halosId > 0) {
                HalosSortData data = new HalosSortData();
                T_base_halos_Template halosTemp = XMLManager.GetHalos(list[i].halosId);
                data.iconStr = halosTemp.halos_pic;
                // Drops the first two characters of the template name.
                data.nameStr = halosTemp.halos_name.Substring(2);
                // Quality is the last decimal digit of the hero's random halo id, e.g. id 1234
                // gives 4, which getColor later turns into the name color.
                data.quality = XMLManager.GetHalosRandom(XMLManager.GetHeroTplt(list[i].heroId).hero_halos).id % 10;
                this.halosDataList.Add(data);
            }
        }
    }

    private void SetArmyInfo(List<ArmyInfo> list) {
        int armyCount = list.Count;
        for (int i = 0; i < armyCount; i++) {
            int site = list[i].siteId;
            // siteId -1 marks an army not on a site; shown data comes from GameManager.armyDic by
            // uId rather than from the list entry.
            if (site != -1) {
                sqHeroInfoList[site].gameObject.SetActive(true);
                sqHeroInfoList[site].ShowInfo(GameManager.armyDic[list[i].uId]);
            }
        }
    }

    /// <summary>
    /// 拖动布阵部小兵图标时调用此接口
    /// </summary>
    public void DragArmyIcon(string spriName) {
        // The sprite is reassigned only when it differs; alpha 1 shows the icon, placed at the
        // pointer converted through the current UI camera.
        if (this.DragIcon.spriteName != spriName) {
            this.DragIcon.spriteName = spriName;
        }
        this.DragIcon.alpha = 1;
        this.DragIcon.transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
    }

    /// <summary>
    /// 拖动布阵部小兵图标结束后调用
    /// </summary>
    public void DragArmyIconEnd() {
        // Hides by alpha rather than deactivating, so DragArmyIcon can show it again just by
        // setting alpha.
        this.DragIcon.alpha = 0;
    }

    /// <summary>
    /// 布阵列表滑动是否开启
    /// </summary>
    public bool IsScrollOpen() {
        return this.scrollView.enabled;
    }

    /// <summary>
    /// 设置位置
    /// </summary>
    public void ResetPanel() {
        // Only when the list has been dragged outside local x -1229 to 101, e.g. -1300, is
        // scrolling turned back on and the position reset.
        if (this.scrollView.transform.localPosition.x < -1229 || this.scrollView.transform.localPosition.x > 101) {
            this.OpenScroll(true);
            this.scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// 点击上阵位置
    /// </summary>
    public void AddUpArmy(ArmyInfo upArmy, int upSite) {
        // In the four special modes the army id is written into m_armys at the site and the whole
        // hero, army and skill arrays are sent; the last argument is 0 for relic attack, the relic
        // id for relic defence, 1 for arena and 2 for ladder.
        if (UIManager.instance.m_squadState == SquadState.RelicAttack) {
            GameManager.instrance.m_armys[upSite] = upArmy.armyId;
            TcpSend.ReqRelicwarEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 1, 0);
        } else if (UIManager.instance.m_squadState == SquadState.RelicDefence) {
            GameManager.instrance.m_armys[upSite] = upArmy.armyId;
            TcpSend.ReqRelicwarEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 1, UIManager.instance.m_relicSquadRelicId);
        } else if (UIManager.instance.m_squadState == SquadState.ArenaDefence) {
            GameManager.instrance.m_armys[upSite] = upArmy.armyId;
            TcpSend.ReqArenaEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 1, 1);
        } else if (UIManager.instance.m_squadState == SquadState.LadderDefence) {
            GameManager.instrance.m_armys[upSite] = upArmy.armyId;
            TcpSend.ReqArenaEmbattle(GameManager.instrance.m_heros, GameManager.instrance.m_armys, GameManager.instrance.m_skills, 1, 2);
        } else {
            // Normal mode replaces the first army already on upSite, if any.
            bool isExistence = false;
            for (int i = 0; i < GameManager.lineUpArmyList.Count; i++) {
                if (GameManager.lineUpArmyList[i].siteId == upSite) {
                    isExistence = true;
                    GameManager.lineUpArmyList.RemoveAt(i);
                    break;
                }
            }
            //特殊引导中向空位上阵时关闭引导框
            if (!isExistence && GuideManager.instance.m_OpebSpecialGuide) {
                GuideManager.instance.CloseSpecialTipObj(null);
            }
            // The passed ArmyInfo itself gets the new siteId and is appended, then the whole
            // line-up list is sent.
            upArmy.siteId = upSite;
            GameManager.lineUpArmyList.Add(upArmy);
            TcpSend.RequestArmyEmbattle(GameManager.lineUpArmyList);
            if (GuideManager.instance.m_OpebSpecialGuide) {
                GameManager.instrance.isWaitReceive = true;
            }
        }
    }

    /// <summary>
    /// 布阵列表移除布阵
    /// </summary>
    public void RemoveUpArmy(long downArmyUid) {
        // The army is looked up by uId in lineUpArmyList in every mode; in the four special modes
        // its m_armys site is also zeroed. The list is sent even when nothing matched.
        for (int i = 0; i < GameManager.lineUpArmyList.Count; i++) {
            if (downArmyUid == GameManager.lineUpArmyList[i].uId) {
                if (UIManager.instance.m_squadState == SquadState.RelicAttack) {
                    GameManager.instrance.m_armys[GameManager.lineUpArmyList[i].siteId] = 0;
                } else if (UIManager.instance.m_squadState == SquadState.RelicDefence) {
                    GameManager.instrance.m_armys[GameManager.lineUpArmyList[i].siteId] = 0;
                } else if (UIManager.instance.m_squadState == SquadState.ArenaDefence) {
                    GameManager.instrance.m_armys[GameManager.lineUpArmyList[i].siteId] = 0;
                } else if (UIManager.instance.m_squadState == SquadState.LadderDefence) {
                    GameManager.instrance.m_armys[GameManager.lineUpArmyList[i].siteId] = 0;
                }
                GameManager.lineUpArmyList.RemoveAt(i);
                break;
            }
        }
        TcpSend.RequestArmyEmbattle(GameManager.lineUpArmyList);
    }

    /// <summary>
    /// 是否开启滑动界面
    /// </summary>
    public void OpenScroll(bool isOpen) {
        if (isOpen) {
            scrollView.enabled = true;
        } else {
            scrollView.enabled = false;
        }
    }

    /// <summary>
    /// 动态加载Item
    /// </summary> 
    private void LoadItem(ArmyData tInfo) {
        // Items come from the pool under the grid and are named by a running counter that is never
        // reset, e.g. 0, 1, 2 in load order.
        GameObject obj = PoolManager.instrance.GetResource("UI_SquadIconItem", iconGrid.transform);
        obj.name = iconIndex.ToString();
        iconIndex++;
        SquadIconItem bag = obj.GetComponent<SquadIconItem>();
        // Hidden items are still added to sqIconList so their index stays aligned with the sorted
        // list.
        if (UIManager.instance.m_squadState == SquadState.Normal || tInfo.info != null) {
            bag.SetInfo(tInfo);
        } else {
            bag.gameObject.SetActive(false);
        }
        sqIconList.Add(bag);
    }
}
