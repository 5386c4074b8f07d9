/*
 * Fills one leaderboard row from GameManager.instrance.RankDic[type][index]: rank badge or number,
 * head, name, level, gang, VIP, optional value text and up to three lineup heads. SetInfo keeps
 * type and index so a head click can open that entry's player info.
 */
using UnityEngine;

public class RankPanelItem : MonoBehaviour {
    private UISprite m_bg;//<! 背景
    private UISprite m_rankIcon;//<! 前三名显示的图标
    private UILabel m_rankLab;//<! 其余名次显示的文字
    private UISprite m_headIcon;//<! 头像
    private UILabel m_name;//<! 名字
    private UILabel m_lv;//<! 等级
    private UILabel m_union;//<! 军团
    private UILabel m_change;//<! 排名变动数量
    private UILabel m_vip;
    private UISprite[] m_line = new UISprite[3];//<! 阵容

    /// <summary>
    /// Set by SetInfo; DoShowPlayerInfo reads them to find the entry again.
    /// </summary>
    private int m_type;
    private int m_index;

    private void Awake() {
        m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
        m_rankIcon = transform.FindChild("RankIcon").GetComponent<UISprite>();
        m_headIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_rankLab = transform.FindChild("Rank").GetComponent<UILabel>();
        m_name = transform.FindChild("Name").GetComponent<UILabel>();
        m_lv = transform.FindChild("Lv").GetComponent<UILabel>();
        m_union = transform.FindChild("UnionName").GetComponent<UILabel>();
        m_change = transform.FindChild("ChangeValue").GetComponent<UILabel>();
        m_vip = transform.FindChild("VIP").GetComponent<UILabel>();
        UIEventListener.Get(m_headIcon.gameObject).onClick = DoShowPlayerInfo;
        for (int i = 0; i < m_line.Length; ++i) {
            string path = "Grid/" + i;
            m_line[i] = transform.FindChild(path).GetComponent<UISprite>();
        }
    }

    /// <summary>
    /// 设置排行榜套件中显示的信息
    /// </summary>
    /// <param name="index">在数组中的排名-1</param>
    /// <param name="showType">需要显示的点数加减类型</param>
    /// <param name="type">排行榜类型</param>
    public void SetInfo(int index, int showType, int type) {
        m_type = type;
        m_index = index;       
        // The change and VIP labels are hidden first and shown again only when their data calls
        // for it, because rows are reused.
        m_change.enabled = false;
        m_vip.enabled = false;
        // Rows alternate between two backgrounds by index parity.
        m_bg.spriteName = index % 2 == 0 ? "common_black_bg" : "common_black_bg2";
        // Index 0 to 2 shows icons "copter_rank_1" to "copter_rank_3"; any other index shows rank
        // text index+1, so index 4 shows "5".
        if (index <= 2) {
            m_rankIcon.spriteName = "copter_rank_" + (index + 1);
            m_rankIcon.enabled = true;
            m_rankLab.enabled = false;
        } else {
            m_rankIcon.enabled = false;
            m_rankLab.text = (index + 1).ToString();
            m_rankLab.enabled = true;
        }
        m_headIcon.spriteName = GameManager.instrance.RankDic[type][index].headIcon;
        m_name.text = GameManager.instrance.RankDic[type][index].name;
        // Board type 1 shows no level.
        if (m_type != 1)
            m_lv.text = "LV " + GameManager.instrance.RankDic[type][index].level;
        else
            m_lv.text = string.Empty;
        // A non-empty gang name gets content text 6129 as prefix.
        if (GameManager.instrance.RankDic[type][index].gangName == string.Empty) {
            m_union.text = string.Empty;
        } else {
            m_union.text = XMLManager.GetContentDSTplt(6129) + GameManager.instrance.RankDic[type][index].gangName;
        }
        if (showType != 0) {
            // Content template showType is a format string that receives the entry's value.
            m_change.text = string.Format(XMLManager.GetContentDSTplt(showType), GameManager.instrance.RankDic[type][index].value);
            m_change.enabled = true;
        }
        if (GameManager.instrance.RankDic[type][index].vip > 0) {
            m_vip.enabled = true;
            m_vip.text = "VIP" + GameManager.instrance.RankDic[type][index].vip;
        }
        // Lineup slots beyond the entry's heroid count are hidden.
        for (int i = 0; i < m_line.Length; ++i) {
            if (i < GameManager.instrance.RankDic[type][index].heroid.Count) {
                m_line[i].spriteName = XMLManager.GetHeroTplt(GameManager.instrance.RankDic[type][index].heroid[i]).head_pic;
                m_line[i].enabled = true;
            } else {
                m_line[i].enabled = false;
            }
        }
    }

    private void DoShowPlayerInfo(GameObject go) {
        Debug.Log(GameManager.instrance.RankDic[m_type][m_index].playerId);
        // The board type picks ShowPlayerMsg's second argument: 7 gives 2, 5 gives 1, any other
        // gives 0.
        if (m_type == 7) {
            UIManager.instance.ShowPlayerMsg(GameManager.instrance.RankDic[m_type][m_index].playerId, 2);
        } 
        else if (m_type == 5) {
            UIManager.instance.ShowPlayerMsg(GameManager.instrance.RankDic[m_type][m_index].playerId, 1);
        } else {
            UIManager.instance.ShowPlayerMsg(GameManager.instrance.RankDic[m_type][m_index].playerId, 0);
        }
    }
}
