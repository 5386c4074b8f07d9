/*
 * Represents one scroll item slot whose click depends on btnType. With 1, a click raises a use
 * event carrying the item; otherwise each click picks one more copy, up to num, and raises a
 * compose-select event. m_selectNum and m_nowSelectScore tell listeners how many copies are picked
 * and what score the latest action adds. Clearing IsSelect drops the picks and restores the plain
 * count label.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class TeamMapItem : ItemBase {
    private GameObject m_Select;
    private UILabel m_numLab;
    private UILabel m_lv;
    private UISprite m_quality;

    private bool m_isPress = false; //是否已经按下
    /// <summary>
    /// 是否达到最大等级
    /// </summary>
    private bool m_isMaxLevel = false; 

    /// <summary>
    /// 卷轴UID
    /// </summary>
    [HideInInspector]
    public int uid;
    /// <summary>
    /// 卷轴数量
    /// </summary>
    [HideInInspector]
    public int num;
    /// <summary>
    /// 卷轴ID
    /// </summary>
    [HideInInspector]
    public int id;
    /// <summary>
    /// 卷轴等级
    /// </summary>
    [HideInInspector]
    public int mapLv;
    [HideInInspector]
    public string type_name;  //卷轴类型
    [HideInInspector]
    public int typeId; //卷轴类型id
    [HideInInspector]
    public int btnType = 1; //副本中应该进行的操作

    private bool isSelect = false;
	public bool IsSelect {
		get { return isSelect; }
		// Setting false drops every pick and shows only the owned count. Setting true keeps the
		// current picks.
		set {
			isSelect = value;
			m_Select.SetActive( isSelect );
            if (!isSelect) {
                m_numLab.text = num.ToString();
                m_selectNum = 0;
            }
		}
	}
    /// <summary>
    /// 上阵使用时的总数
    /// </summary>
    public int m_selectNum;
    public T_base_item_Template m_temp;
    /// <summary>
    /// 当前所选择的积分
    /// </summary>
    public int m_nowSelectScore;

	void Awake() {
		// DoAwake runs before the child lookups below.
		DoAwake();
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_numLab = m_icon.transform.FindChild("Num").GetComponent<UILabel>();
        m_lv = m_icon.transform.FindChild("Lv").GetComponent<UILabel>();
        m_quality = m_icon.transform.FindChild("Quality").GetComponent<UISprite>();
        m_Select = transform.FindChild("Select").gameObject;
        IsSelect = false;

        UIEventListener.Get(m_icon.gameObject).onClick = Use;
	}

    public void Init(BagItemInfo info)
    {
        T_base_item_Template temp = XMLManager.GetBaseItemSDTplt(info.id);
        uid = info.uId;
        num = info.num;
        m_showId = id = info.id;
        ComTool.SetReplaceLabel(m_lv, 5405, temp.quality);
        m_numLab.text = info.num.ToString();
        m_quality.spriteName = "quality" + temp.quality;
        mapLv = temp.quality;
        m_icon.spriteName = temp.pic_id;

        // The map type text is split into child strings: the first becomes the type name, and the
        // second is parsed as the type id.
        List<string> strList = MyTool.GetXmlChildToString(UIManager.instance.GetMapTypeNameById(info.id));
        type_name = strList[0];
        typeId = int.Parse(strList[1]);
        if (!isSelect)
        {
            m_Select.SetActive(false);
        }
        m_temp = temp;
        m_selectNum = 0;
    }

    public void setNum(int num) {
        m_numLab.text = num.ToString();
    }

    private void Use(GameObject obj) {
        // Reset first so a click that picks nothing reports a score of 0.
        m_nowSelectScore = 0;//复位为0
        IsSelect = true;
        if (btnType == 1) {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UseUpdateItem), new object[] { this });
        }else {
            // Picks stop at num. With num 3, clicks show 1/3, 2/3 and 3/3; a fourth click raises
            // no event and leaves the score at 0.
            if (m_selectNum < num)
            {
                m_selectNum++;
                m_nowSelectScore = m_temp.effect_num;
                NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TeamComposeMapSelect), new object[] { this });
            }
            m_numLab.text = m_selectNum + "/" + num;
        }
    }

    /// <summary>
    /// 全选
    /// </summary>
    public void SelectAll()
    {
        m_nowSelectScore = 0;//复位为0
        IsSelect = true;
        // Only compose mode picks everything. In use mode this just marks the item selected.
        if (btnType == 2) {
            // Score for the copies not yet picked, e.g. effect_num 30 with 4 copies and none picked gives 120.
            m_nowSelectScore = m_temp.effect_num*(num - m_selectNum);
            m_selectNum = num;
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TeamComposeMapSelect), new object[] { this });
            m_numLab.text = num + "/" + num;
        }   
    }
}
