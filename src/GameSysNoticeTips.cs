/*
 * Runs the system notice popup: a carousel of GameNoticeTextue image pages with up to ten
 * indicator dots, titled from the first type 3 notice content. InitData must run before SetSingle,
 * since it creates the pages that SetSingle fills by index. The child-centering component stays
 * disabled until InitData, and its onCenter callback moves the highlighted dot. Closing the popup
 * opens one follow-up window, chosen by priority.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSysNoticeTips : MonoBehaviour
{
    private UILabel m_Title;
    private UITable m_Table;
    private UICenterOnChild m_child;
    private UITable m_tag;
    private GameObject obj;
    private List<GameNoticeTextue> m_noticeTexture = new List<GameNoticeTextue>();
    private int m_lastIndex;
    /// <summary>
    /// Ten fixed indicator dots, found as the children Tag/0 to Tag/9 and indexed the same way as
    /// the carousel pages.
    /// </summary>
    private UISprite[] m_tagPoint = new UISprite[10];
    void Awake()
    {
        m_Title = transform.FindChild("Title").GetComponent<UILabel>();
        m_Table = transform.FindChild("Parent/Table").GetComponent<UITable>();
        m_child = m_Table.GetComponent<UICenterOnChild>();
        m_tag = transform.FindChild("Tag").GetComponent<UITable>();
        for (int i = 0; i < 10; i++)
        {
            string path = "Tag/" + i;
            m_tagPoint[i] = transform.FindChild(path).GetComponent<UISprite>();
            m_tagPoint[i].spriteName = "common_notice_unchoose";
            m_tagPoint[i].MakePixelPerfect();
        }
        m_child.onCenter = Choose;
        m_child.enabled = false;
        UIEventListener.Get(transform.FindChild("ColoseNotice").gameObject).onClick = CloseUI;
        m_lastIndex = 0;
    }

    void Choose(GameObject go)
    {
        // InitData names each page after its index, so the centered page's name parses to the dot
        // to highlight.
        int index = int.Parse(go.name);
        if (index != m_lastIndex)
        {
            m_tagPoint[m_lastIndex].spriteName = "common_notice_unchoose";
            m_tagPoint[m_lastIndex].MakePixelPerfect();
            m_lastIndex = index;
            m_tagPoint[m_lastIndex].spriteName = "common_notice_choose";
            m_tagPoint[m_lastIndex].MakePixelPerfect();
        }
    }

    public void InitData(int count)
    {
        // Only the first type 3 content is used; when there is none, the title is left unchanged.
        for (int i = 0; i < GameManager.gameNoticeContentList.Count; i++)
        {
            if (GameManager.gameNoticeContentList[i].type == 3)
            {
                for (int j = 0; j < GameManager.gameNoticeTitlelList.Count; j++)
                {
                    if (GameManager.gameNoticeTitlelList[j].id == GameManager.gameNoticeContentList[i].id)
                    {
                        m_Title.text = GameManager.gameNoticeTitlelList[j].title;
                        break;
                    }
                }
                break;
            }
        }
        // Pages are appended to m_noticeTexture and named 0 to count-1 so that Choose can parse
        // them.
        for (int i = 0; i < count; i++)
        {
            obj = PoolManager.instrance.GetResource("UI_GameNoticeTexture", m_Table.transform, LayerMask.NameToLayer("UI"));
            obj.name = i.ToString();
            m_noticeTexture.Add(obj.GetComponent<GameNoticeTextue>());
            obj = null;
        }
        m_Table.repositionNow = true;
        for (int i = 0; i < m_tagPoint.Length; i++)
        {
            // Only the first count dots are shown; with count 3, dots 0 to 2 are enabled and 3 to
            // 9 disabled.
            if (i < count)
            {
                m_tagPoint[i].enabled = true;
            }
            else
            {
                m_tagPoint[i].enabled = false;
            }

        }
        m_tagPoint[m_lastIndex].spriteName = "common_notice_choose";
        m_tagPoint[m_lastIndex].MakePixelPerfect();
        m_tag.repositionNow = true;
        m_child.enabled = true;
    }

    public void SetSingle(int index, string start, string end)
    {
        // The page and its texture share the same index into m_GameNoticeTexture.
        m_noticeTexture[index].SetText(GameManager.instrance.m_GameNoticeTexture[index], start, end);
    }

    void CloseUI(GameObject btn)
    {
        HallView.instance.CloseMask();
        // After closing, the first matching window in this order opens: first recharge, arena
        // notice, account binding, and otherwise the evaluation panel.
        gameObject.SetActive(false);

        //首充
        if (GameManager.uInfo.recharge == 0 && GameManager.uInfo.falseFirstChargeMark == 0 || 
            GameManager.uInfo.falseFirstCharge == 0 && GameManager.uInfo.falseFirstChargeMark == 1)
        {
            // The recharge test reads as (recharge 0 and mark 0) or (falseFirstCharge 0 and mark
            // 1), since && binds tighter than ||.
            UIManager.instance.hallView.ShowFirstRecharge();
        }
        else if (GameManager.instrance.arenaNotice.ret == 1 && !GameManager.instrance.isShowArenaTip)
        {
            UIManager.instance.hallView.OpenArenaNotice(GameManager.instrance.arenaNotice.openTime);
            // The flag is set after the arena notice opens, so later closes skip on to the next
            // check.
            GameManager.instrance.isShowArenaTip = true;
        }
        else if ((GameManager.uInfo.bingPhone == 0 || GameManager.uInfo.isTourist == 0) && GuideManager.instance.IsCloseGuide())
        {
            UIManager.instance.hallView.OpenBingAccount();
        }
        else//评价
        {
            HallView.instance.OpenEvaluatePanel();
        }

    }
}
