/*
 * A panel that composes a target equipment or item from a synthetic template. InitInfo fills the
 * title, the target's icon and name, and up to four material slots. It adds up the diamonds those
 * slots report for their shortfalls, then colours the two action buttons white or black. Synthetic
 * and DiamondSynthetic read those colours back as enabled flags before sending
 * TcpSend.RequestCompound. A trail of up to five icons (NowList) records nested templates: a
 * material click calls InitInfo(info, 0) to push a page, and the back button pops to the previous
 * page or, at the first page, asks the parent EquipAttribute to close the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipSynthetic : View {


	private T_base_synthetic_systemo_Template        m_template;
	/// <summary>
	/// type2 is the layout used for showType 2, which adds outfit information.
	/// </summary>
	private GameObject                  m_backBtn,type2;
	private UILabel                     m_title;
	private UILabel                     m_name,m_tips;
    private UISprite                    m_diamondBtn;
    private UILabel                     m_diamondNum;
    private UILabel                     m_diamondTip;
    private UISprite                    m_syntheticBtn;
	/// <summary>
	/// The five trail slots "NowList/1".."NowList/5", indexed from 0 by trail depth.
	/// </summary>
	private List<GameObject>			m_nowlist =  new List<GameObject>();
	/// <summary>
	/// The four material slots "NeedList/1".."NeedList/4", each carrying an EquipSyntheticMaterial.
	/// </summary>
	private List<GameObject>			m_needlist =  new List<GameObject>();
	private UISprite[]					m_nowIcons = new UISprite[5];
	private UISprite[]					m_nowQualitys = new UISprite[5];
    /// <summary>
    /// These two arrays run in parallel, indexed by trail depth, and keep each page's showType and
    /// template so that ClosePanel can rebuild the previous page.
    /// </summary>
    private int[] m_nowShowTypeList = new int[5];
    private T_base_synthetic_systemo_Template[] m_nowShowInfolist = new T_base_synthetic_systemo_Template[5];
	private UISprite 					m_icon,m_quality;
    /// <summary>
    /// Index of the top trail entry: -1 means the trail is empty and 0 means only the first page is
    /// shown.
    /// </summary>
    private int                         m_nowShowNum = -1;
    protected bool                      m_isLongPress;

    public int m_showId;

    protected int                       m_num;

    /// <summary>
    /// Set through SetSelectInfo. A nonzero value changes the arguments that Synthetic sends.
    /// </summary>
    private int m_selectEquipUId;
    private int m_showType;
    public bool isRed;
    private GameObject type1;
    private UISprite m_icon2, m_quality2;
    private UILabel m_name2,m_outFitName;
    private List<UILabel> m_descList = new List<UILabel>();
	void Awake()
	{
        type1 = transform.FindChild("type1").gameObject;
        type2 = transform.FindChild("type2").gameObject;
		m_backBtn               = transform.FindChild("back").gameObject;
		m_title                 = transform.FindChild("type1/title").GetComponent<UILabel>();
		m_name                  = transform.FindChild("type1/name").GetComponent<UILabel>();
		m_tips                  = transform.FindChild("tips").GetComponent<UILabel>();
        m_diamondBtn            = transform.FindChild("Diamond").GetComponent<UISprite>();
        m_diamondNum            = transform.FindChild("Diamond/num").GetComponent<UILabel>();
        m_diamondTip            = transform.FindChild("tip").GetComponent<UILabel>();
        m_syntheticBtn          = transform.FindChild("SyntheticBtn").GetComponent<UISprite>();
        m_icon = transform.FindChild("type1/Icon").GetComponent<UISprite>();
        m_quality               = transform.FindChild("type1/Icon/Quality").GetComponent<UISprite>();
        m_icon2 = transform.FindChild("type2/Icon").GetComponent<UISprite>();
        m_quality2               = transform.FindChild("type2/Icon/Quality").GetComponent<UISprite>();
        m_name2                  = transform.FindChild("type2/name").GetComponent<UILabel>();
        m_outFitName          = transform.FindChild("type2/outFitname").GetComponent<UILabel>();
        // These are the three outfit description lines "type2/desc/0".."type2/desc/2".
        for (int i = 0; i < 3; i++)
        {
            m_descList.Add(transform.FindChild("type2/desc/" + i).GetComponent<UILabel>());
        }
		// Child names are 1-based, while the arrays are 0-based, hence i-1.
		for (int i = 1; i <= 5; i++) {
			m_nowlist.Add(transform.FindChild("NowList/"+i.ToString()).gameObject);
			m_nowIcons[i-1] = transform.FindChild("NowList/"+i.ToString()+"/Icon").GetComponent<UISprite>();
			m_nowQualitys[i-1] = transform.FindChild("NowList/"+i.ToString()+"/Quality").GetComponent<UISprite>();
		}
		for (int i = 1; i <= 4; i++) {
			m_needlist.Add(transform.FindChild("NeedList/"+i).gameObject);
		}
        
		UIEventListener.Get(m_backBtn).onClick          = ClosePanel;
        UIEventListener.Get(m_syntheticBtn.gameObject).onClick = Synthetic;
        UIEventListener.Get(m_diamondBtn.gameObject).onClick = DiamondSynthetic;

	}
	public override void InitPage ()
	{
		
	}
	/// <summary>
	/// With state true the page is pushed onto the trail. With state false the top trail entry is
	/// removed, and info is expected to be the entry below it, as ClosePanel passes.
	/// </summary>
	public void InitInfo(T_base_synthetic_systemo_Template info,int showtype,bool state = true){
        m_showType = showtype;
        // showType 0 or 1 shows the type1 layout and 2 shows type2. Any other value hides both.
        type1.SetActive(m_showType == 1 || m_showType == 0 ? true : false);
        type2.SetActive(m_showType == 2 ? true : false);
        float TotalMoney = 0;
        m_template = info;
        int nQuality = 1;
        if (m_template.type == 2)//装备
        {
            T_base_equip_Template base_equip = XMLManager.GetBaseEquipDSTplt(m_template.target_id);
            nQuality = base_equip.quality;
            // Each quality from 2 to 5 gets one label for showType 2 and another for other show
            // types. Other qualities leave the title text as it was.
            switch (nQuality)
            {
                case 2:
                    if (m_showType == 2)
                    {
                        ComTool.SetLabel(m_title, 2521);
                    }
                    else
                    {
                        ComTool.SetLabel(m_title, 2526);
                    }
                    break;
                case 3:
                    if (m_showType == 2)
                    {
                        ComTool.SetLabel(m_title, 2522);
                    }
                    else
                    {
                        ComTool.SetLabel(m_title, 2527);
                    }
                    break;
                case 4:
                    if (m_showType == 2)
                    {
                        ComTool.SetLabel(m_title, 2523);
                    }
                    else
                    {
                        ComTool.SetLabel(m_title, 2528);
                    }
                    break;
                case 5:
                    if (m_showType == 2)
                    {
                        ComTool.SetLabel(m_title, 2524);
                    }
                    else
                    {
                        ComTool.SetLabel(m_title, 2529);
                    }
                    break;
            }
            m_title.color = UIManager.instance.getColor(nQuality);


            if (state)
            {
                AddProcessIcon(2, base_equip.pic, base_equip.quality, info);
            }
            else
            {
                DeleteProcessIcon();
            }
            if (m_showType == 1 || m_showType == 0)
            {
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                m_icon.spriteName = base_equip.pic;
                m_quality.spriteName = "quality" + base_equip.quality;
                this.transform.FindChild("type1/Icon").GetComponent<EquipSyntheticIcon>().Init(base_equip.id, "1");

                //装备名
                m_name.text = base_equip.name;
                m_name.color = UIManager.instance.getColor(nQuality);
                ComTool.SetLabel(m_tips, 2520);
            }
            else if (m_showType == 2)
            {
                m_icon2.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                m_icon2.spriteName = base_equip.pic;
                this.transform.FindChild("type1/Icon").GetComponent<EquipSyntheticIcon>().Init(base_equip.id, "1");

                m_quality2.spriteName = "quality" + base_equip.quality;


                //装备名
                m_name2.text = base_equip.name;
                m_name2.color = UIManager.instance.getColor(nQuality);
                T_base_outfit_Template outFit = XMLManager.GetBaseOutfitDSTplt(base_equip.outfit);
                m_outFitName.text = outFit.outfit_name;
                m_outFitName.color = UIManager.instance.getColor(nQuality);
                // Each outfit description line turns white when the fixed count of 10 reaches its
                // need_count and gray otherwise. For example, need_count "2" gives white and "12"
                // gives gray. outfit_des and need_count need at least three entries, and int.Parse
                // throws on a non-numeric count.
                int ally_num = 10;
                for (int i = 0; i < m_descList.Count; i++)
                {
                    m_descList[i].text = outFit.outfit_des[i];
                    if (ally_num >= int.Parse(outFit.need_count[i]))
                    {
                        m_descList[i].color = Color.white;
                    }
                    else
                    {
                        m_descList[i].color = Color.gray;
                    }
                }
                ComTool.SetLabel(m_tips, 2519);
            }


            // Each need_material row is [type, id, count]. Rows beyond four are ignored and unused
            // slots are hidden. needDiamond is read right after init, which has just computed it.
            // For example, slots reporting 30 and 0 give a TotalMoney of 30.
            for (int i = 0; i < 4; i++)
            {
                if (i + 1 <= m_template.need_material.Count)
                {
                    m_needlist[i].transform.GetComponent<EquipSyntheticMaterial>().init(m_template.need_material[i][0],m_template.need_material[i][1], m_template.need_material[i][2]);
                    TotalMoney += m_needlist[i].transform.GetComponent<EquipSyntheticMaterial>().needDiamond;
                    m_needlist[i].SetActive(true);
                }
                else
                {
                    m_needlist[i].SetActive(false);
                }
            }
        }
        else if (m_template.type == 1) //道具
        {
            T_base_item_Template base_item = XMLManager.GetBaseItemSDTplt(m_template.target_id);
            nQuality = base_item.quality;


            ComTool.SetLabel(m_title, 2525);
            m_title.color = UIManager.instance.getColor(nQuality);
            if (state)
            {
                AddProcessIcon(1, base_item.pic_id, base_item.quality, info);
            }
            else
            {
                DeleteProcessIcon();
            }
            // Items take their icon from the icon atlas, while equipment above uses the equip
            // atlas.
            m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
            //icon
            m_icon.spriteName = base_item.pic_id;

            //quality
            m_quality.spriteName = "quality" + base_item.quality;
            // The same target icon handler is initialised with a count of "1" for both items and
            // equipment.
            this.transform.FindChild("type1/Icon").GetComponent<EquipSyntheticIcon>().Init(base_item.id, "1");

            m_name.text = base_item.name;
            m_name.color = UIManager.instance.getColor(nQuality);
            for (int i = 0; i < 4; i++)
            {
                if (i + 1 <= m_template.need_material.Count)
                {
                    m_needlist[i].transform.GetComponent<EquipSyntheticMaterial>().init(m_template.need_material[i][0],m_template.need_material[i][1], m_template.need_material[i][2]);
                    TotalMoney += m_needlist[i].transform.GetComponent<EquipSyntheticMaterial>().needDiamond;
                    m_needlist[i].SetActive(true);
                }
                else
                {
                    m_needlist[i].SetActive(false);
                }
            }
            // Items show no tips text.
            m_tips.text = string.Empty;
        }

		m_diamondNum.text = TotalMoney.ToString();
		// The diamond total turns red when the player holds fewer diamonds than it.
		m_diamondNum.color = GameManager.uInfo.diamond < TotalMoney ? Color.red : Color.white;
        // A config value of 0 selects label 1753; any other value is inserted into label 2517.
        if (XMLManager.GetBaseConfigDSTplt("EquipSynthesisDiamondNeedVip").config_value[0] == 0)
        {
            ComTool.SetLabel(m_diamondTip, 1753);
        }
        else
        {
            ComTool.SetReplaceLabel(m_diamondTip, 2517, XMLManager.GetBaseConfigDSTplt("EquipSynthesisDiamondNeedVip").config_value[0]);
        }
		// activeSelf reflects the SetActive calls just made. The synthetic button is white only
		// when every shown slot has enough. With no materials, 0 equals 0, so it is white.
		int isEnough = 0;
		int needNum = 0;
		for (int i = 0; i < 4; i++) {
			if(m_needlist[i].transform.GetComponent<EquipSyntheticMaterial>().isEnough && m_needlist[i].activeSelf){
				isEnough++;
			}
			if(m_needlist[i].activeSelf){
				needNum++;
			}
		}
		if (isEnough == needNum) {
			m_syntheticBtn.color = Color.white;
		}
		else{
			m_syntheticBtn.color = Color.black;
		}

		// A black diamond button means there is nothing to buy with diamonds, and DiamondSynthetic
		// ignores clicks on it.
		if (TotalMoney <= 0) {
			m_diamondBtn.color = Color.black;
		}
		else{
			m_diamondBtn.color = Color.white;
		}
        

	}
	/// <summary>
	/// At depth 2, for example, this rebuilds entry 1 with state false, which hides trail slot 2
	/// and leaves depth 1. At depth 0 or -1 the panel is closed through the parent's
	/// EquipAttribute.
	/// </summary>
	void ClosePanel(GameObject obj)
	{
        if (m_nowShowNum > 0)
        {
            InitInfo(m_nowShowInfolist[m_nowShowNum - 1], m_nowShowTypeList[m_nowShowNum - 1], false);
        }
        else
        {
            this.transform.parent.GetComponent<EquipAttribute>().CloseSyntheticPanel();
        }
	}
    public void SetSelectInfo(int uid)
    {
        m_selectEquipUId = uid;
    }

    /// <summary>
    /// Recomputes the material slots and both button colours for the current m_template without
    /// touching the trail. Unlike InitInfo, it leaves the diamond label's colour unchanged.
    /// InitInfo must have set m_template first.
    /// </summary>
    public void RefreshData()
    {
        float TotalMoney = 0;
        for (int i = 0; i < 4; i++)
        {
            if (i + 1 <= m_template.need_material.Count)
            {
                m_needlist[i].transform.GetComponent<EquipSyntheticMaterial>().init(m_template.need_material[i][0], m_template.need_material[i][1], m_template.need_material[i][2]);
                TotalMoney += m_needlist[i].transform.GetComponent<EquipSyntheticMaterial>().needDiamond;
                m_needlist[i].SetActive(true);
            }
            else
            {
                m_needlist[i].SetActive(false);
            }
        }
        int isEnough = 0;
        int needNum = 0;
        for (int i = 0; i < 4; i++)
        {
            if (m_needlist[i].transform.GetComponent<EquipSyntheticMaterial>().isEnough && m_needlist[i].activeSelf)
            {
                isEnough++;
            }
            if (m_needlist[i].activeSelf)
            {
                needNum++;
            }
        }
        m_diamondNum.text = TotalMoney.ToString();
        if (isEnough == needNum)
        {
            m_syntheticBtn.color = Color.white;
        }
        else
        {
            m_syntheticBtn.color = Color.black;
        }

        if (TotalMoney <= 0)
        {
            m_diamondBtn.color = Color.black;
        }
        else
        {
            m_diamondBtn.color = Color.white;
        }
    }

    /// <summary>
    /// The button colour set by InitInfo or RefreshData is the gate, so clicks while it is black do
    /// nothing.
    /// </summary>
    void Synthetic(GameObject obj)
    {
        if (m_syntheticBtn.color == Color.black)
        {
            return;
        }
        if (m_selectEquipUId != 0)
        {
            // The request's first argument is the id in the first material row, so the template
            // needs at least one row. isEquip becomes true only when composing from the first
            // trail page with a selected equipment.
            TcpSend.RequestCompound(m_template.need_material[0][1], m_selectEquipUId, 1, 0);
            if (m_nowShowNum == 0)
            {
                GameManager.instrance.isEquip = true;
            }
            else
            {
                GameManager.instrance.isEquip = false;
            }
        }
        else
        {
            TcpSend.RequestCompound(m_template.need_material[0][1], 0, 0, 0);
            GameManager.instrance.isEquip = false;
        }
        
    }

    /// <summary>
    /// Differs from Synthetic by the last request argument, 1 here. It always passes
    /// m_selectEquipUId with 1, whether or not an equipment is selected.
    /// </summary>
    void DiamondSynthetic(GameObject obj)
    {
        if (m_diamondBtn.color == Color.black)
        {
            return;
        }
            TcpSend.RequestCompound(m_template.need_material[0][1], m_selectEquipUId, 1, 1);
            if (m_nowShowNum == 0)
            {
                GameManager.instrance.isEquip = true;
            }
            else
            {
                GameManager.instrance.isEquip = false;
            }
    }

    /// <summary>
    /// Increments the depth and then writes the arrays at that index. The arrays hold five entries,
    /// so the depth must not pass 4.
    /// </summary>
    void AddProcessIcon(int type, string pic, int quality, T_base_synthetic_systemo_Template info)
    {
        m_nowShowNum++;
        m_nowShowInfolist[m_nowShowNum] = info;
        m_nowShowTypeList[m_nowShowNum] = m_showType;
        // Only slot m_nowShowNum is activated and filled; the lower slots stay visible and form
        // the trail. A type of 1 uses the icon atlas and any other value uses the equip atlas.
        for (int i = 0; i < 5; i++)
        {
            if (i == m_nowShowNum)
            {
                m_nowlist[i].SetActive(true);
                if (type == 1)
                {
                    m_nowIcons[i].atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                }
                else
                {
                    m_nowIcons[i].atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                }
                m_nowIcons[i].spriteName = pic;
                m_nowQualitys[i].spriteName = "quality" + quality;
                return;
            }
        }
    }
    /// <summary>
    /// Hides the top trail slot and lowers the depth by one. At depth -1 no slot matches and
    /// nothing changes.
    /// </summary>
    void DeleteProcessIcon()
    {
        for (int i = 0; i < 5; i++)
        {
            if (i == m_nowShowNum)
            {
                m_nowlist[i].SetActive(false);
                m_nowShowNum--;
                return;
            }
        }
    }
    /// <summary>
    /// Returns the trail to empty, so the next InitInfo with state true starts at slot 0.
    /// </summary>
    public void CleanAllProcessIcon()
    {
        m_nowShowNum = -1;
        for (int i = 0; i < 5; i++)
        {
            m_nowlist[i].SetActive(false);
        }
    }
}
