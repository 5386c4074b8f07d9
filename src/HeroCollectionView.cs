/*
 * Shows a hero-collection screen that groups templates from XMLManager.baseHeroCollection into
 * tags by their need_hero value. Each tag holds one center item (type[0] 0) and up to eight left
 * (type[0] 1) and eight right (type[0] 2) items. Awake builds the tag buttons and per-tag counters
 * once, and InitPage must then supply a ResHeroCollectionMsg, which every handler reads and which
 * OnDisable clears. Clicking a tag fills the slots through ShowTag, item notifications fill the
 * detail panel in ShowItemMsg, and DoActiveEvent requests activation of the selected item. The
 * activation-success and gold notifications edit the message in place, move the selection to the
 * next item that can be activated and refresh the tag red points.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using selvavel.proto.message;

public class HeroCollectionView : View
{
    private UIScrollView m_tagScrollView;
    private UIGrid m_tagGrid;
    /// <summary>
    /// Bg object of the tag currently drawn as chosen; DoClickTag restyles it back when another tag
    /// is clicked.
    /// </summary>
    private GameObject m_lastTag;
    /// <summary>
    /// Bg of the first tag built in Awake, which InitPage clicks so that a tag is selected whenever
    /// the page opens.
    /// </summary>
    private GameObject m_defaultTag;

    /// <summary>
    /// One red-point sprite per tag, added in the same loop iteration as the matching entry of
    /// m_heroColNumItemList, so CheckTagRedPoint addresses both lists with the same index.
    /// </summary>
    private List<UISprite> m_tagRedPointList = new List<UISprite>();

    private UIScrollView m_centerScrollView;
    /// <summary>
    /// Slot for the tag's type[0] 0 template; the message records its activation in baseActivity.
    /// </summary>
    private HeroColItem m_centerTopItem;

    /// <summary>
    /// Marker moved to the world position sent with an item notification; ShowTag hides it every
    /// time a tag is shown.
    /// </summary>
    private UISprite m_selectIcon;


    /// <summary>
    /// Fixed slots found under Left/0 to Left/7; ShowTag fills them with type[0] 1 templates in
    /// DataSet order, so a tag can use at most eight per side, and Right works the same way for
    /// type[0] 2.
    /// </summary>
    private List<HeroColItem> m_leftItemList = new List<HeroColItem>();
    private List<HeroColItem> m_rightItemList = new List<HeroColItem>();


    /// <summary>
    /// Tag summary panel; it and m_itemAttr are toggled so that only one of them shows at a time.
    /// </summary>
    private GameObject m_mainAttr;
    private UILabel m_mainAttrValue;
    private UILabel m_totalAttrValue;
    private UIScrollView m_heroColNumScrollView;
    private UIGrid m_heroColNumGrid;
    /// <summary>
    /// One counter per distinct need_hero, matched to message entries by m_needNum rather than by
    /// position.
    /// </summary>
    private List<HeroColNumItem> m_heroColNumItemList = new List<HeroColNumItem>();

    private GameObject m_itemAttr;
    private UISprite m_itemIcon;
    private UILabel m_itemNumLab;
    private UILabel m_ownHeroNumLab;
    private UILabel m_heroConditionDespLab;
    private UILabel m_itemAttrValue;
    private UILabel m_itemAttrDesp;
    private UILabel m_activeNeedGold;
    private UISprite m_activeBtn;
    private UILabel m_activeBtnLab;

    /// <summary>
    /// need_hero value of the displayed tag; ShowTag skips rebuilding while it is unchanged, and
    /// InitPage resets it to 0 to force a rebuild.
    /// </summary>
    private int m_showTagIndex;
    /// <summary>
    /// Server state for every tag; handlers edit its entries in place after an activation, and it
    /// is null between OnDisable and the next InitPage.
    /// </summary>
    private ResHeroCollectionMsg m_collectionMsg;

    /// <summary>
    /// State of the item last shown in the detail panel, taken from the notification; DoActiveEvent
    /// picks its action from it.
    /// </summary>
    private HeroActivityState m_selectItemActivity;
    /// <summary>
    /// Template id of that item; it is sent in the activation request and matched against the slots
    /// after success.
    /// </summary>
    private int m_selectItemId;

    /// <summary>
    /// Cleared by the first SetCenter call, so the repeating re-center is scheduled only once for
    /// the life of the view.
    /// </summary>
    private bool m_isInit = true;
    /// <summary>
    /// Runs once per instance, so the tags and counters created here are not rebuilt when the page
    /// is reopened; the fixed child paths must exist, because FindChild returning null makes the
    /// chained GetComponent throw.
    /// </summary>
    void Awake()
    {
        m_tagScrollView = transform.FindChild("Panel/LeftPanel/TagPanel").GetComponent<UIScrollView>();
        m_tagGrid = m_tagScrollView.transform.FindChild("Tag").GetComponent<UIGrid>();

        m_centerScrollView = transform.FindChild("Panel/CenterPanel/ScrollView").GetComponent<UIScrollView>();
        m_centerTopItem = m_centerScrollView.transform.FindChild("Top").GetComponent<HeroColItem>();

        // UICenterOnChild calls FinishCenter when a centering move ends, and FinishCenter switches
        // the component off again.
        m_centerScrollView.GetComponent<UICenterOnChild>().onFinished = FinishCenter;

        // Both loops expect exactly the children 0 to 7 under Left and Right; these sixteen slots
        // plus the center slot are later passed as each tag's maximum count.
        for (int i= 0; i< 8; i++)
        {
            m_leftItemList.Add(m_centerScrollView.transform.FindChild("Left/" + i).GetComponent<HeroColItem>());
        }

        for (int i = 0; i < 8; i++)
        {
            m_rightItemList.Add(m_centerScrollView.transform.FindChild("Right/" + i).GetComponent<HeroColItem>());
        }
        m_selectIcon = m_centerScrollView.transform.FindChild("Select").GetComponent<UISprite>();


        m_mainAttr = transform.FindChild("Panel/RightPanel/MainAttr").gameObject;
        m_mainAttrValue = m_mainAttr.transform.FindChild("AttrValue").GetComponent<UILabel>();
        m_heroColNumScrollView = m_mainAttr.transform.FindChild("ScrollView").GetComponent<UIScrollView>();
        m_heroColNumGrid = m_heroColNumScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        m_totalAttrValue = m_mainAttr.transform.FindChild("TotalAttrValue").GetComponent<UILabel>();

        m_itemAttr = transform.FindChild("Panel/RightPanel/ItemAttr").gameObject;
        m_itemIcon = m_itemAttr.transform.FindChild("Icon").GetComponent<UISprite>();
        m_itemNumLab = m_itemIcon.transform.FindChild("Num").GetComponent<UILabel>();
        m_ownHeroNumLab = m_itemAttr.transform.FindChild("NeedHeroNum").GetComponent<UILabel>();
        m_heroConditionDespLab = m_itemAttr.transform.FindChild("ActiveDesp").GetComponent<UILabel>();
        m_itemAttrValue = m_itemAttr.transform.FindChild("AttrValue").GetComponent<UILabel>();
        m_itemAttrDesp = m_itemAttrValue.transform.FindChild("Desp").GetComponent<UILabel>();
        m_activeNeedGold = m_itemAttr.transform.FindChild("NeedGold").GetComponent<UILabel>();
        m_activeBtn = m_itemAttr.transform.FindChild("ActiveBtn").GetComponent<UISprite>();
        m_activeBtnLab = m_activeBtn.transform.FindChild("Label").GetComponent<UILabel>();

        // attrName keeps the attribute name of the first template met, and the Desp labels set
        // below show that one name for every template.
        string attrName = string.Empty;
        List<int> list = new List<int>();
        // Tags follow DataSet enumeration order, and one tag is made per distinct need_hero; for
        // example, templates with need_hero 5, 5 and 10 give tags named 5 and 10.
        foreach (KeyValuePair<int,T_base_hero_collection_Template> item in XMLManager.baseHeroCollection.DataSet)
        {
            // Templates listing two follow-ups are kept as default top templates; CheckTagRedPoint
            // reads after_id[0] as the left chain head and after_id[1] as the right chain head.
            if (item.Value.after_id.Count == 2)
            {
                m_defaultTopTemplateList.Add(item.Value);
            }

            if (!list.Contains(item.Value.need_hero))
            {
                if (string.IsNullOrEmpty(attrName))
                {
                    attrName = XMLManager.GetBaseFightattrnameDSTplt(item.Value.award_value[0]).desc;
                }
                list.Add(item.Value.need_hero);

                List<T_base_hero_collection_Template> sameStarList = new List<T_base_hero_collection_Template>();
                sameStarList.Add(item.Value);

                GameObject itemRes =PoolManager.instrance.GetResource("UI_HeroColTagItem", m_tagGrid.transform);
                // The tag is named after its need_hero, and DoClickTag parses that name back from
                // the parent of the clicked Bg.
                itemRes.name = item.Value.need_hero.ToString();
                m_tagRedPointList.Add(itemRes.transform.FindChild("RedPoint").GetComponent<UISprite>());

                ComTool.SetReplaceLabel(itemRes.transform.FindChild("Name").GetComponent<UILabel>(), C_HeroInterface.T_ID_1478, item.Value.need_hero);

                if (null == m_defaultTag)
                {
                    m_defaultTag = itemRes.transform.FindChild("Bg").gameObject;
                }
                // The listener sits on Bg, not on the tag root, which is why DoClickTag reads the
                // parent's name.
                UIEventListener.Get(itemRes.transform.FindChild("Bg").gameObject).onClick = DoClickTag;

                itemRes = null;
                // The second pooled object is the tag's counter in the right panel, created in the
                // same iteration so its list index matches the red point's.
                itemRes = PoolManager.instrance.GetResource("UI_HeroColNumItem", m_heroColNumGrid.transform);
                HeroColNumItem heroColNumItem = itemRes.GetComponent<HeroColNumItem>();
                heroColNumItem.SetInfo(item.Value.need_hero);
                m_heroColNumItemList.Add(heroColNumItem);
            }
        }

        // repositionNow makes each UIGrid lay out its new children on its next update.
        m_tagGrid.repositionNow = true;
        m_heroColNumGrid.repositionNow = true;

        m_mainAttrValue.transform.FindChild("Desp").GetComponent<UILabel>().text = attrName;
        m_totalAttrValue.transform.FindChild("Desp").GetComponent<UILabel>().text = attrName;

        UIEventListener.Get(m_activeBtn.gameObject).onClick = DoActiveEvent;
    }

    /// <summary>
    /// Handlers are registered only while the view is enabled; each of them reads m_collectionMsg,
    /// which InitPage sets.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroColShowItemMsg), ShowItemMsg);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroColActivitySuccess), UpdateActivityData);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroColUpdateGold), UpdateGold);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroColShowItemMsg), ShowItemMsg);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroColActivitySuccess), UpdateActivityData);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroColUpdateGold), UpdateGold);

        // With the message dropped, InitPage has to supply fresh data before the page is used
        // again.
        m_collectionMsg = null;
    }

	
	/// <summary>
	/// args[0] must be a ResHeroCollectionMsg, since any other type leaves m_collectionMsg null and
	/// the next line throws. Red points are computed before the default tag is clicked, and
	/// resetting m_showTagIndex to 0 makes ShowTag rebuild the slots even for the tag shown last
	/// time.
	/// </summary>
	public override void InitPage(params object[] args)
    {
        m_collectionMsg = args[0] as ResHeroCollectionMsg;
        m_showTagIndex = 0;
        m_totalAttrValue.text = m_collectionMsg.life.ToString();

        m_tagScrollView.ResetPosition();
        m_heroColNumScrollView.ResetPosition();

        CheckTagRedPoint();

        DoClickTag(m_defaultTag);
    }


    /// <summary>
    /// Lights the red point of each tag whose next unactivated item the player can afford and has
    /// enough heroes for, and refreshes every counter with that tag's number of activated items.
    /// For each message entry it finds the tag with the same need_hero, tests the next left-chain
    /// item against hero level and, if that fails, the next right-chain item against hero star;
    /// entries without a matching tag are skipped.
    /// </summary>
    private void CheckTagRedPoint()
    {
        int length = m_collectionMsg.list.Count;
        int tagLength = m_heroColNumItemList.Count;
        int heroLength = GameManager.heroDic.Count;

        for (int i = 0; i < length; i++)
        {
            for (int j = 0,max = tagLength; j < max; j++)
            {
                if (m_heroColNumItemList[j].m_needNum == m_collectionMsg.list[i].heroNum)
                {
                    // Starts hidden; any of the branches below may turn it on.
                    m_tagRedPointList[j].enabled = false;
                    int count = 0;
                    // baseActivity holds the id of the activated center template, or 0 when there
                    // is none; an activated center counts as one.
                    if (m_collectionMsg.list[i].baseActivity > 0)
                    {
                        count += 1;
                        // level holds the id of the last activated left template. With none yet,
                        // the next item is after_id[0] of the center template; otherwise it is
                        // after_id[0] of the last one, checked with HasTemplate because the final
                        // item has no follow-up.
                        if (m_collectionMsg.list[i].level == 0)
                        {
                            T_base_hero_collection_Template nextTemplate = XMLManager.GetHeroCollection(XMLManager.GetHeroCollection(m_collectionMsg.list[i].baseActivity).after_id[0]);
                            // Owning fewer heroes, or less gold, than the item requires rules it
                            // out before any hero is scanned.
                            if (heroLength >= nextTemplate.need_hero && GameManager.uInfo.gold >= nextTemplate.need_price)
                            {
                                int resCount = 0;
                                // Counts heroes whose level reaches type[1] and stops at
                                // need_hero; for example, with need_hero 3 and type[1] 40 the
                                // point lights on the third hero of level 40 or more.
                                foreach (HeroInfo hero in GameManager.heroDic.Values)
                                {
                                    if (hero.level >= nextTemplate.type[1])
                                    {
                                        resCount += 1;
                                        if (resCount >= nextTemplate.need_hero)
                                        {
                                            m_tagRedPointList[j].enabled = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else if(XMLManager.baseHeroCollection.HasTemplate(XMLManager.GetHeroCollection(m_collectionMsg.list[i].level).after_id[0]))
                        {
                            T_base_hero_collection_Template nextTemplate = XMLManager.GetHeroCollection(XMLManager.GetHeroCollection(m_collectionMsg.list[i].level).after_id[0]);
                            if (heroLength >= nextTemplate.need_hero && GameManager.uInfo.gold >= nextTemplate.need_price)
                            {
                                int resCount = 0;
                                foreach (HeroInfo hero in GameManager.heroDic.Values)
                                {
                                    if (hero.level >= nextTemplate.type[1])
                                    {
                                        resCount += 1;
                                        if (resCount >= nextTemplate.need_hero)
                                        {
                                            m_tagRedPointList[j].enabled = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // The right chain is tested only when the left chain gave no red point;
                        // its head is after_id[1] of the center template, and it compares hero
                        // star instead of level.
                        if (!m_tagRedPointList[j].enabled)
                        {
                            if (m_collectionMsg.list[i].star == 0)
                            {
                                T_base_hero_collection_Template nextTemplate = XMLManager.GetHeroCollection(XMLManager.GetHeroCollection(m_collectionMsg.list[i].baseActivity).after_id[1]);
                                if (heroLength >= nextTemplate.need_hero && GameManager.uInfo.gold >= nextTemplate.need_price)
                                {
                                    int resCount = 0;
                                    foreach (HeroInfo hero in GameManager.heroDic.Values)
                                    {
                                        if (hero.star >= nextTemplate.type[1])
                                        {
                                            resCount += 1;
                                            if (resCount >= nextTemplate.need_hero)
                                            {
                                                m_tagRedPointList[j].enabled = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (XMLManager.baseHeroCollection.HasTemplate(XMLManager.GetHeroCollection(m_collectionMsg.list[i].star).after_id[0]))
                            {
                                T_base_hero_collection_Template nextTemplate = XMLManager.GetHeroCollection(XMLManager.GetHeroCollection(m_collectionMsg.list[i].star).after_id[0]);
                                if (heroLength >= nextTemplate.need_hero && GameManager.uInfo.gold >= nextTemplate.need_price)
                                {
                                    int resCount = 0;
                                    foreach (HeroInfo hero in GameManager.heroDic.Values)
                                    {
                                        if (hero.star >= nextTemplate.type[1])
                                        {
                                            resCount += 1;
                                            if (resCount >= nextTemplate.need_hero)
                                            {
                                                m_tagRedPointList[j].enabled = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without an activated center, only the default top template is tested, on
                        // hero count and gold alone; it is read from m_defaultTopTemplateList with
                        // the tag index j.
                        T_base_hero_collection_Template template = XMLManager.GetHeroCollection(m_defaultTopTemplateList[j].id);
                        if (GameManager.heroDic.Count >= template.need_hero && GameManager.uInfo.gold >= template.need_price)
                        {
                            m_tagRedPointList[j].enabled = true;
                        }
                    }

                    
                    // Adds the last two decimal digits of each stored id; for example, an
                    // activated center with level 1203 and star 2105 gives 1 + 3 + 5 = 9.
                    if (m_collectionMsg.list[i].level > 0)
                    {
                        count += m_collectionMsg.list[i].level % 100;
                    }
                    if (m_collectionMsg.list[i].star > 0)
                    {
                        count += m_collectionMsg.list[i].star % 100;
                    }

                    // The maximum is the slot count, 8 + 8 + 1 = 17.
                    m_heroColNumItemList[j].SetActiveHeroNum(count, m_leftItemList.Count + m_rightItemList.Count +1);

                    // Only one tag carries a given need_hero, so the search stops at the first
                    // match.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Turning UICenterOnChild off after each move keeps a later drag from being snapped back to a
    /// child; SetCenter turns it on again when it is needed.
    /// </summary>
    private void FinishCenter()
    {
        m_centerScrollView.GetComponent<UICenterOnChild>().enabled = false;
    }

    /// <summary>
    /// obj is a tag's Bg object. The previous tag is dimmed to alpha 0.6 and the new one drawn at
    /// full alpha before the tag's need_hero is read from its parent's name.
    /// </summary>
    void DoClickTag(GameObject obj)
    {
        if (null != m_lastTag)
        {
            m_lastTag.GetComponent<UISprite>().spriteName = "active_left_unchoose";
            m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
            m_lastTag.GetComponent<UISprite>().alpha = 0.6f;
            m_lastTag = null;
        }
        m_lastTag = obj;
        m_lastTag.GetComponent<UISprite>().spriteName = "active_left_choose";
        m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
        m_lastTag.GetComponent<UISprite>().alpha = 1;

        ShowTag(int.Parse(m_lastTag.transform.parent.name));
    }

    /// <summary>
    /// index is a need_hero value. When it differs from the shown tag, the matching message entry
    /// is found and every template with that need_hero goes to the center, left or right slots in
    /// DataSet order; if no entry matches, the method returns before m_showTagIndex changes.
    /// </summary>
    private void ShowTag(int index)
    {
        if (m_showTagIndex != index)
        {
            HeroCollectionMsg msg = null;
            int length = m_collectionMsg.list.Count;
            for (int i = 0; i < length; i++)
            {
                if (m_collectionMsg.list[i].heroNum == index)
                {
                    msg = m_collectionMsg.list[i];
                    break;
                }
            }
            if (msg == null)
            {
                return;
            }
            int leftIndex = 0;
            int rightIndex = 0;

            int value = 0;
            int numValue = 0;

            // leftIndex and rightIndex advance only for their own type, so the two sides are
            // filled independently.
            foreach (T_base_hero_collection_Template item in XMLManager.baseHeroCollection.DataSet.Values)
            {
                if (item.need_hero == index)
                {
                    if (item.type[0] == 0)
                    {
                        if (msg.baseActivity > 0)
                        {
                            numValue += 1;
                            // award_value[1] is parsed as an int, so it must be numeric; value
                            // sums the activated items into the tag total shown in
                            // m_mainAttrValue.
                            value += int.Parse(item.award_value[1]);
                        }
                        // The center slot receives baseActivity where the side slots receive their
                        // 0 or 1 flag.
                        m_centerTopItem.SetInfo(item, msg.baseActivity, msg.baseActivity, msg.level, msg.star);
                    }
                    else if (item.type[0] == 1)
                    {
                        // An item counts as activated when its id is at most the stored
                        // last-activated id; for example, with level 1203, ids up to 1203 get 1
                        // and 1204 gets 0, so ids must rise along each chain.
                        int showGray = (msg.level > 0 && item.id <= msg.level) ? 1 : 0;
                        if (showGray == 1)
                        {
                            numValue += 1;
                            value += int.Parse(item.award_value[1]);
                        }
                        m_leftItemList[leftIndex].SetInfo(item, showGray, msg.baseActivity, msg.level, msg.star);
                        leftIndex += 1;
                    }
                    else if (item.type[0] == 2)
                    {
                        int showGray = (msg.star > 0 && item.id <= msg.star) ? 1 : 0;
                        if (showGray == 1)
                        {
                            numValue += 1;
                            value += int.Parse(item.award_value[1]);
                        }
                        m_rightItemList[rightIndex].SetInfo(item, showGray, msg.baseActivity, msg.level, msg.star);
                        rightIndex += 1;
                    }
                }
            }

            // With the center not activated, the list is only scrolled to the top. Otherwise the
            // first CanActive item on the left is selected, then on the right, and failing both
            // the first non-Active item on the left, then on the right.
            if (msg.baseActivity == 0)
            {
                m_centerScrollView.ResetPosition();
            }
            else
            {
                if ( !CheckIfCanActive(m_leftItemList) && !CheckIfCanActive(m_rightItemList) && !SelectDefaultItem(m_leftItemList))
                {
                    SelectDefaultItem(m_rightItemList);
                }
            }

            m_mainAttrValue.text = value.ToString();
        }

        // These lines run on every call, including a repeat click on the shown tag, so the summary
        // panel replaces the item detail panel and the marker is hidden.
        m_selectIcon.enabled = false;
        m_showTagIndex = index;

        if (!m_mainAttr.activeSelf)
        {
            m_mainAttr.SetActive(true);
            m_itemAttr.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the item detail panel from a notification whose arguments are, in order: the template,
    /// its icon sprite name, the label to copy, the number of qualifying heroes, the activity state
    /// as an int, and the marker's world position. It returns early when the shown tag has no
    /// message entry.
    /// </summary>
    private void ShowItemMsg(params object[] args)
    {
        HeroCollectionMsg msg = null;
        int length = m_collectionMsg.list.Count;
        for (int i = 0; i < length; i++)
        {
            if (m_collectionMsg.list[i].heroNum == m_showTagIndex)
            {
                msg = m_collectionMsg.list[i];
                break;
            }
        }
        if (msg == null)
        {
            return;
        }

        // The cast throws if args[0] is not a template; the unboxing of args[3], args[4] and
        // args[5] likewise needs exactly a boxed int, int and Vector3.
        T_base_hero_collection_Template item = (T_base_hero_collection_Template)args[0];
        m_selectItemId = item.id;
        m_itemIcon.spriteName = args[1] as string;
        UILabel label = args[2] as UILabel;
        // The clicked item's label text, style and position are copied, so the panel's number
        // looks the same as on the slot.
        m_itemNumLab.text = label.text;
        m_itemNumLab.color = label.color;
        m_itemNumLab.fontSize = label.fontSize;
        m_itemNumLab.applyGradient = label.applyGradient;
        m_itemNumLab.gradientTop = label.gradientTop;
        m_itemNumLab.gradientBottom = label.gradientBottom;
        m_itemNumLab.effectStyle = label.effectStyle;
        m_itemNumLab.effectDistance = label.effectDistance;


        m_itemNumLab.transform.localPosition = label.transform.localPosition;

        int num = (int)args[3];
        m_selectItemActivity = (HeroActivityState)(int)args[4];

        if (!m_selectIcon.enabled)
        {
            m_selectIcon.enabled = true;
        }
        m_selectIcon.transform.position = (Vector3)args[5];

        m_itemAttrValue.text = "+" + item.award_value[1];
        m_itemAttrDesp.text = XMLManager.GetBaseFightattrnameDSTplt(item.award_value[0]).desc;

        // The gold cost is hidden for an activated item; otherwise it shows green when the
        // player's gold covers it and red when it does not.
        if (m_selectItemActivity == HeroActivityState.Active)
        {
            m_activeNeedGold.gameObject.SetActive(false);
        }
        else
        {
            m_activeNeedGold.gameObject.SetActive(true);
            m_activeNeedGold.text = item.need_price.ToString();
            m_activeNeedGold.color = GameManager.uInfo.gold >= item.need_price ? Color.green : Color.red;
        }


        ComTool.SetReplaceLabel(m_ownHeroNumLab, C_HeroInterface.T_ID_1483, item.need_hero);

        // Appends the owned hero count. When the requirement is met, the number is wrapped in NGUI
        // colour markup [11fe0b]...[-]; when it is not, the whole label is drawn half transparent.
        if (GameManager.heroDic.Count < item.need_hero)
        {
            m_ownHeroNumLab.text += "(" + GameManager.heroDic.Count + "/" + item.need_hero + ")";
            m_ownHeroNumLab.alpha = 0.5f;
        }
        else
        {
            m_ownHeroNumLab.text += "([11fe0b]" + GameManager.heroDic.Count + "[-]/" + item.need_hero + ")";
            m_ownHeroNumLab.alpha = 1;
        }

        // type[0] 0 has no per-hero condition; types 1 and 2 use different text ids, with type[1]
        // as the required value and num from the notification as progress.
        if (item.type[0] == 0)
        {
            m_heroConditionDespLab.enabled = false;
        }
        else if (item.type[0] == 1)
        {
            m_heroConditionDespLab.enabled = true;
            int resNum = item.type[1];
            ComTool.SetReplaceLabel(m_heroConditionDespLab, C_HeroInterface.T_ID_1484, item.need_hero, resNum);

            if (num < item.need_hero)
            {
                m_heroConditionDespLab.text += "(" + num + "/" + item.need_hero + ")";
                m_heroConditionDespLab.alpha = 0.5f;
            }
            else
            {
                m_heroConditionDespLab.text += "([11fe0b]" + num + "[-]/" + item.need_hero + ")";
                m_heroConditionDespLab.alpha = 1;
            }
        }
        else if (item.type[0] == 2)
        {
            m_heroConditionDespLab.enabled = true;
            int resNum = item.type[1];
            ComTool.SetReplaceLabel(m_heroConditionDespLab, C_HeroInterface.T_ID_1485, item.need_hero, resNum);

            if (num < item.need_hero)
            {
                m_heroConditionDespLab.text += "(" + num + "/" + item.need_hero + ")";
                m_heroConditionDespLab.alpha = 0.5f;
            }
            else
            {
                m_heroConditionDespLab.text += "([11fe0b]" + num + "[-]/" + item.need_hero + ")";
                m_heroConditionDespLab.alpha = 1;
            }

        }

        // Only CanActive gets a white button; an activated item and the blocked states are black,
        // and the activated item shows a different label.
        switch (m_selectItemActivity)
        {
            case HeroActivityState.Active:
                m_activeBtn.color = Color.black;
                ComTool.SetLabel(m_activeBtnLab, C_HeroInterface.T_ID_1375);
                break;
            case HeroActivityState.CanActive:
                m_activeBtn.color = Color.white;
                ComTool.SetLabel(m_activeBtnLab, C_HeroInterface.T_ID_765);
                break;
            default:
                ComTool.SetLabel(m_activeBtnLab, C_HeroInterface.T_ID_765);
                m_activeBtn.color = Color.black;
                break;

        }

        if (!m_itemAttr.activeSelf)
        {
            m_itemAttr.SetActive(true);
            m_mainAttr.SetActive(false);
        }
    }

    /// <summary>
    /// Acts on the state stored by ShowItemMsg. Blocked states show a message, NotEnoughGold offers
    /// to open the add-gold interface, and only CanActive sends the request, whose success is
    /// handled by UpdateActivityData.
    /// </summary>
    private void DoActiveEvent(GameObject obj)
    {
        switch (m_selectItemActivity)
        {
            case HeroActivityState.Active:
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(C_HeroInterface.T_ID_1375));
                break;
            case HeroActivityState.NotEnoughGold:
                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(707), delegate()
                {
                    UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
                });
                break;
            case HeroActivityState.NotEnoughNum:
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(C_HeroInterface.T_ID_1487));
                break;
            case HeroActivityState.NotTurn:
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(C_HeroInterface.T_ID_1486));
                break;
            case HeroActivityState.CanActive:
                TcpSend.ReqHeroCollectionActivity(m_selectItemId);
                // While the special guide runs, the game is flagged as waiting for the server
                // reply.
                if (GuideManager.instance.m_OpebSpecialGuide)
                {
                    GameManager.instrance.isWaitReceive = true;
                }
                break;
        }
    }


    /// <summary>
    /// Applies a successful activation of m_selectItemId to the local message and slots, moves the
    /// selection to the next item that can be activated, adds the award to both totals, increments
    /// the tag counter and recomputes red points.
    /// </summary>
    private void UpdateActivityData(params object[] args)
    {
        int length = m_collectionMsg.list.Count;
        // foundIndex stays 0 when no entry matches the shown tag, so entry 0 is the one updated in
        // that case.
        int foundIndex = 0;
        for (int i = 0; i < length; i++)
        {
            if (m_collectionMsg.list[i].heroNum == m_showTagIndex)
            {
                foundIndex = i;
                break;
            }
        }
        m_activeNeedGold.gameObject.SetActive(false);
        ComTool.SetLabel(m_activeBtnLab, C_HeroInterface.T_ID_1375);

        if (XMLManager.baseHeroCollection.HasTemplate(m_selectItemId))
        {
            T_base_hero_collection_Template template = XMLManager.GetHeroCollection(m_selectItemId);
            // After the center item is activated, the heads of both chains (slot 0) are rechecked.
            // The left head is preferred when both can be activated, and it is also selected when
            // neither can.
            if (template.type[0] == 0)
            {
                m_centerTopItem.SetActivityState();
                m_collectionMsg.list[foundIndex].baseActivity = template.id;

                m_leftItemList[0].CheckIfActive();
                m_rightItemList[0].CheckIfActive();
                if (m_leftItemList[0].m_activityState == HeroActivityState.CanActive)
                {
                    m_leftItemList[0].DoClickItem(null);
                }
                else if (m_rightItemList[0].m_activityState == HeroActivityState.CanActive)
                {
                    m_rightItemList[0].DoClickItem(null); ;
                }
                else
                {
                    m_leftItemList[0].DoClickItem(null);
                }
            }
            else if (template.type[0] == 1)
            {
                int max = m_leftItemList.Count;
                for( int i = 0; i < max;i++)
                {
                    if (m_leftItemList[i].m_template.id == m_selectItemId)
                    {
                        m_leftItemList[i].SetActivityState();
                        m_collectionMsg.list[foundIndex].level = template.id;
                        m_activeBtn.color = Color.black;
                        m_selectItemActivity = HeroActivityState.Active;

                        // When the activated item is not the last slot, the next slot is
                        // rechecked; if it can be activated it is selected and scrolled into view,
                        // otherwise the right side is tried and then the first non-Active left
                        // item. After the last slot, the first non-Active right item is selected.
                        if (i != max - 1)
                        {
                            m_leftItemList[i + 1].CheckIfActive();
                            if (m_leftItemList[i + 1].m_activityState == HeroActivityState.CanActive)
                            {
                                m_leftItemList[i + 1].DoClickItem(null);
                                // Scroll rule for eight slots: indices 0 to 2 reset to the top,
                                // indices above 8 - 4 = 4 (that is, 5 to 7) move the scroll bar to
                                // its end, and 3 or 4 are centered by SetCenter.
                                if (i + 1 < 3 )
                                {
                                    m_centerScrollView.ResetPosition();
                                }
                                else if ( i + 1 > m_leftItemList.Count - 4)
                                {
                                    m_centerScrollView.verticalScrollBar.value = 1;
                                }
                                else
                                {
                                    m_initSelectItem = m_leftItemList[i + 1].transform;
                                    SetCenter();
                                }
                            }
                            else
                            {
                                if (!CheckIfCanActive(m_rightItemList))
                                {
                                    SelectDefaultItem(m_leftItemList);
                                }
                            }
                        }
                        else
                        {
                            SelectDefaultItem(m_rightItemList);
                        }
                        break;
                    }
                }   
            }
            else if (template.type[0] == 2)
            {
                int max = m_rightItemList.Count;
                for (int i = 0; i < max; i++)
                {
                    if (m_rightItemList[i].m_template.id == m_selectItemId)
                    {
                        m_rightItemList[i].SetActivityState();
                        m_collectionMsg.list[foundIndex].star = template.id;
                        m_activeBtn.color = Color.black;
                        m_selectItemActivity = HeroActivityState.Active;
                        if (i != max - 1)
                        {
                            m_rightItemList[i + 1].CheckIfActive();
                            if (m_rightItemList[i + 1].m_activityState == HeroActivityState.CanActive)
                            {
                                m_rightItemList[i + 1].DoClickItem(null);
                                if (i +1 < 3 )
                                {
                                    m_centerScrollView.ResetPosition();
                                }
                                else if ( i + 1 >  m_rightItemList.Count - 4)
                                {
                                    m_centerScrollView.verticalScrollBar.value = 1;
                                }
                                else
                                {
                                    m_initSelectItem = m_rightItemList[i + 1].transform;
                                    SetCenter();
                                }
                            }
                            else
                            {
                                if (!CheckIfCanActive(m_leftItemList))
                                {
                                    SelectDefaultItem(m_rightItemList);
                                }
                            }
                        }
                        else
                        {
                            SelectDefaultItem(m_leftItemList);
                        }
                        break;
                    }
                }
            }
            // Both totals are updated by parsing their current text, so they must hold plain
            // integers, which InitPage and ShowTag write.
            m_mainAttrValue.text = (int.Parse(m_mainAttrValue.text) + int.Parse(template.award_value[1])).ToString();
            m_totalAttrValue.text = (int.Parse(m_totalAttrValue.text) + int.Parse(template.award_value[1])).ToString();
        }

        // The counter of the shown tag is incremented by one rather than recounted.
        int heroColNumLength = m_heroColNumItemList.Count;
        for (int i = 0; i < heroColNumLength; i++)
        {
            if (m_heroColNumItemList[i].m_needNum == m_showTagIndex)
            {
                m_heroColNumItemList[i].AddActiveNum();
                break;
            }
        }

        // Red points are recomputed because the chain positions and, possibly, the gold have
        // changed.
        CheckTagRedPoint();
    }

    /// <summary>
    /// Slot that SetCenter centers the scroll view on; it is set just before each call.
    /// </summary>
    private Transform m_initSelectItem;

    private static Action acy;

    /// <summary>
    /// Number of centering passes in the current repeating run; once it reaches 2, the next pass
    /// cancels the run.
    /// </summary>
    private int m_updateCenterTimes = 0;

    /// <summary>
    /// The first call ever centers once and then schedules itself every 0.1 s starting now. Those
    /// calls center again, the counter going from 0 to 1 at 0 s and from 1 to 2 at 0.1 s, and the
    /// call at 0.2 s centers a last time and cancels. Later direct calls center once, because
    /// m_isInit stays false and CancelInvoke then has nothing to stop.
    /// </summary>
    void SetCenter()
    {
        if (null != m_initSelectItem)
        {
            // The centering component is enabled for each pass because FinishCenter turns it off
            // whenever a move ends.
            m_centerScrollView.GetComponent<UICenterOnChild>().enabled = true;
            m_centerScrollView.GetComponent<UICenterOnChild>().CenterOn(m_initSelectItem);

            if (m_updateCenterTimes < 2)
            {
                m_updateCenterTimes++;
            }
            else
            {
                CancelInvoke("SetCenter");
            }

        }
        if (m_isInit)
        {
            m_isInit = false;
            m_updateCenterTimes = 0;
            InvokeRepeating("SetCenter", 0, 0.1f);
        }
    }

    /// <summary>
    /// Selects the first slot that is not Active and scrolls with the same rule as
    /// UpdateActivityData; in the middle case it centers on the following slot, list[i + 1].
    /// Returns false when every slot is Active.
    /// </summary>
    bool SelectDefaultItem(List<HeroColItem> list)
    {
        bool isSet = false;
        int length = list.Count;
        for (int i = 0; i < length; i++)
        {
            if (list[i].m_activityState != HeroActivityState.Active)
            {
                isSet = true;
                list[i].DoClickItem(null);
                if (i < 3)
                {
                    m_centerScrollView.ResetPosition();
                }
                else if (i > length - 4)
                {
                    m_centerScrollView.verticalScrollBar.value = 1;
                }
                else
                {
                    m_initSelectItem = list[i + 1].transform;
                    SetCenter();
                }
                break;
            }
        }
        return isSet;
    }

    /// <summary>
    /// Selects the first CanActive slot and scrolls to it, centering on that slot itself in the
    /// middle case, and returns whether one was found. Callers try it before SelectDefaultItem so
    /// that an item that can be activated wins over one that is merely not activated.
    /// </summary>
    bool CheckIfCanActive(List<HeroColItem> list)
    {
        bool isFind = false;
        int length = list.Count;
        for (int i = 0; i < length; i++)
        {
            if (list[i].m_activityState == HeroActivityState.CanActive)
            {
                isFind = true;
                list[i].DoClickItem(null);
                if (i < 3)
                {
                    m_centerScrollView.ResetPosition();

                }
                else if (i > length - 4)
                {
                    m_centerScrollView.verticalScrollBar.value = 1;
                }
                else
                {
                    m_initSelectItem = list[i].transform;
                    SetCenter();
                }
                break;
            }
        }
        return isFind;
    }

    /// <summary>
    /// After a gold change, rechecks the center of the shown tag if it is not activated, or else
    /// the next unactivated slot of each chain. A rechecked item is clicked again when it is the
    /// selected one, so the detail panel shows the new gold state.
    /// </summary>
    private void UpdateGold(params object[] args)
    {
        int length = m_collectionMsg.list.Count;
        for (int i =0; i < length; i++)
        {
            if (m_collectionMsg.list[i].heroNum == m_showTagIndex)
            {
                if (m_collectionMsg.list[i].baseActivity == 0)
                {
                    m_centerTopItem.CheckIfActive();
                    if (m_centerTopItem.m_template.id == m_selectItemId)
                    {
                        m_centerTopItem.DoClickItem(null);
                    }
                }
                else
                {
                    if (m_collectionMsg.list[i].level == 0)
                    {
                        m_leftItemList[0].CheckIfActive();
                        if (m_leftItemList[0].m_template.id == m_selectItemId)
                        {
                            m_leftItemList[0].DoClickItem(null);
                        }
                    }
                    else
                    {
                        int max = m_leftItemList.Count;
                        for (int j = 1; j < max; j++)
                        {
                            // The next slot is the one whose before_id equals the stored
                            // last-activated id; when none matches, the chain is complete and
                            // nothing on that side is rechecked.
                            if (m_leftItemList[j].m_template.before_id == m_collectionMsg.list[i].level)
                            {
                                m_leftItemList[j].CheckIfActive();
                                if (m_leftItemList[j].m_template.id == m_selectItemId)
                                {
                                    m_leftItemList[j].DoClickItem(null);
                                }
                                break;
                            }
                        }
                    }

                    if (m_collectionMsg.list[i].star == 0)
                    {
                        m_rightItemList[0].CheckIfActive();
                        if (m_rightItemList[0].m_template.id == m_selectItemId)
                        {
                            m_rightItemList[0].DoClickItem(null);
                        }
                    }
                    else
                    {
                        int max = m_rightItemList.Count;
                        for (int j = 1; j < max; j++)
                        {
                            if (m_rightItemList[j].m_template.before_id == m_collectionMsg.list[i].star)
                            {
                                m_rightItemList[j].CheckIfActive();
                                if (m_rightItemList[j].m_template.id == m_selectItemId)
                                {
                                    m_rightItemList[j].DoClickItem(null);
                                }
                                break;
                            }
                        }
                    }
                }

                break;
            }
        }

        CheckTagRedPoint();
    }

    /// <summary>
    /// Filled in Awake with every template that has two after_id entries, in DataSet order; the
    /// field initializer runs before Awake, so the list exists despite its late declaration.
    /// </summary>
    List<T_base_hero_collection_Template> m_defaultTopTemplateList = new List<T_base_hero_collection_Template>();

}
