/*
 * A bag grid cell that shows one BagItemInfo: its count, its icon and quality frame (looked up in
 * the base item template by item id), a level or hero badge, and a red point. DoShow binds the
 * cell to a BagView and syncs the cell's selection from the view's selectBookInfo map (uid to
 * selected count), registering the cell in selectBooks. Icon clicks go to Choose. A skill-book
 * cell (page type 7) goes to BagView.SelectOneBook while the view is selecting for recast; any
 * other click raises the Action_BagShowItemMsg event with this cell. ShowSelect redraws the count
 * and frame after the selected count changes. Awake resolves the child widgets, so it must run
 * before DoShow.
 */
using UnityEngine;
public class BagItem : MonoBehaviour 
{
	//物品道具结构 对应配置item_SD.xml  
    public int m_id;
    public int m_uid;
    [HideInInspector]
    public int m_PageType;
    [HideInInspector]
    public int m_Qua;
    private int m_selectNum;

    private UISprite m_Icon;                //icon
    private UILabel m_Num;                  //数量
    private UISprite m_Quality;             //品质
    public BagItemInfo info;               //对应物品

    private UISprite m_SelectBox;
    private bool m_isSelect;
    /// <summary>
    /// The setter only writes the select box's enabled flag when it differs from the new value.
    /// </summary>
    public bool IsSelect                    //是否被选中
    {
        get { return m_isSelect; }
        set 
        {
            m_isSelect = value;
            if (m_SelectBox.enabled != m_isSelect)
                m_SelectBox.enabled = m_isSelect;
        }
    }

    private UILabel m_gemLevel;
    private UISprite m_heroIcon;
    private GameObject m_redPoint;

    void Awake()
    {
        // The cell needs children Icon and Select, and Icon needs Num, Quality, Level, HeroIcon
        // and RedPoint; if one is missing, GetComponent is called on null and Awake throws.
        m_Icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_Num = m_Icon.transform.FindChild("Num").GetComponent<UILabel>();
        m_Quality = m_Icon.transform.FindChild("Quality").GetComponent<UISprite>();
        m_gemLevel = m_Icon.transform.FindChild("Level").GetComponent<UILabel>();
        m_SelectBox = transform.FindChild("Select").GetComponent<UISprite>();
        m_heroIcon = m_Icon.transform.FindChild("HeroIcon").GetComponent<UISprite>();
        m_redPoint = m_Icon.transform.FindChild("RedPoint").gameObject;
        // Only the icon is clickable; the select box and badges get no listener.
        UIEventListener.Get(m_Icon.gameObject).onClick = Choose;
    }
    /// <summary>
    /// ui显示代码 
    /// </summary>
    /// <param name="itemInfo"></param>
    /// <param name="bag"></param>
    public void DoShow(BagItemInfo itemInfo, BagView bag)
    {
        info = itemInfo;
        // Stored so that Choose can reach the view.
        mBagView = bag;
        m_Num.text = info.num.ToString();
        // selectBookInfo is keyed by the item's uId and holds how many of that stack are selected.
        if (!bag.selectBookInfo.ContainsKey(itemInfo.uId))
        {
            IsSelect = false;
        }
        else
        {
            IsSelect = true;
            // Registers this cell in selectBooks (or updates its count) and writes the
            // "selected/total" count, e.g. "2/5".
            if (!bag.selectBooks.ContainsKey(this))
            {
                bag.selectBooks.Add(this, bag.selectBookInfo[itemInfo.uId]);
            }
            else
            {
                bag.selectBooks[this] = bag.selectBookInfo[itemInfo.uId];
            }
            m_Num.text = bag.selectBookInfo[itemInfo.uId].ToString() + "/" + info.num.ToString();
        }
        // The template is fetched by item id and drives every visual below; m_PageType, however,
        // comes from the bag info's type.
        T_base_item_Template itemT = XMLManager.GetBaseItemSDTplt(info.id);
        m_id = itemInfo.id;
        m_uid = itemInfo.uId;
        m_PageType = info.type;
        m_Icon.spriteName = itemT.pic_id;
        m_Quality.spriteName = "quality" + itemT.quality;
        m_Qua = itemT.quality;
        //如果是宝石
        if (itemT.page_type == 6)
        {
            // A gem's level is the last two digits of its id, for example id 10305 gives "lv 5".
            m_gemLevel.enabled = true;
            m_gemLevel.text = "lv " + info.id % 100;
            m_heroIcon.enabled = false;
            m_gemLevel.color = new Color(224 / 255f, 224 / 255f, 2 / 255f);
        }
        else
        {
            // Items that are not gems hide the level label unless one of the id ranges below turns
            // it back on.
            m_gemLevel.enabled = false;
            //如果是技能书中英雄技能
            if (itemT.page_type == 7)
            {
                m_heroIcon.enabled = true;
                // The hero badge sprite is the template's effect_num with "_h" appended.
                m_heroIcon.spriteName = itemT.effect_num + "_h";
            }
            else
            {
                m_heroIcon.enabled = false;
            }
            //如果是战士和法师上阵道具
            int zhanshiId = GlobelManager.ZHANSHI_INIT_ID;
            int fashiId = GlobelManager.FASHI_INIT_ID;
            int maxId = GlobelManager.MAX_ID_NUM;
            // For warrior and mage items, the ranges are half-open [init, init+max), and the level
            // is the offset plus one; for example, with init 1000, id 1002 shows "lv 3".
            if (zhanshiId <= m_id && m_id < zhanshiId + maxId)
            {
                m_gemLevel.enabled = true;
                m_gemLevel.text = "lv " + ((m_id - zhanshiId) + 1);
                m_gemLevel.color = new Color(224 / 255f, 224 / 255f, 2 / 255f);
            }
            else if (fashiId<= m_id && m_id < fashiId+ maxId)
            {
                m_gemLevel.enabled = true;
                m_gemLevel.text = "lv " + ((m_id - fashiId) + 1);
                m_gemLevel.color = new Color(224 / 255f, 224 / 255f, 2 / 255f);
            }
            //重铸或者合成道具
            if (GlobelManager.TEAM_MAP_INIT_ID <= m_id && m_id <= GlobelManager.TEAM_MAP_END_ID)
            {
                // This check runs after the warrior/mage ranges, so an id in both ranges ends with
                // this white label, built from content 5405 and the quality.
                m_gemLevel.enabled = true;
                m_gemLevel.color = Color.white;
                ComTool.SetReplaceLabel(m_gemLevel, 5405, m_Qua); 
            }
        }
        // The red point shows only for use_fun values 2, 4, 5, 7 and 13.
        if (itemT.use_fun == 2 || itemT.use_fun == 4 || itemT.use_fun == 5 || itemT.use_fun == 7 || itemT.use_fun == 13)
        {
            m_redPoint.SetActive(true);
        }
        else
        {
            m_redPoint.SetActive(false);
        }
    }

    BagView mBagView;
    public void Choose(GameObject obj)
    {
        // Recast selection needs both a page type of 7 (from info.type) and the view being in
        // recast mode.
        if (this.m_PageType == 7 && mBagView.isSelectForRecoin())
        {
            mBagView.SelectOneBook(this);
        }
        else
        {
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagShowItemMsg), new object[] { this });
        }
    }

    /// <summary>
    /// A count above zero shows "selected/owned", for example "2/5", and turns on the frame; zero
    /// or less shows only the owned count.
    /// </summary>
    public void ShowSelect(int selectNum)
    {
        if (selectNum > 0)
        {
            IsSelect = true;
            m_Num.text = selectNum.ToString() +"/"+ info.num.ToString();
        }
        else
        {
            IsSelect = false;
            m_Num.text = info.num.ToString();
        }
    }
}
