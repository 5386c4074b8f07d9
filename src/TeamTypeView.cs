/*
 * Shows six team instance entries, each unlocked when its difficulty id, index + 1, appears in
 * GameManager.teamInfo.mapDiff and locked otherwise, along with the configured open times and the
 * remaining entry count. Clicking an unlocked entry records its type id and switches to the team
 * info panel. With no entries left, a click opens the buy-times tip instead, which closes on the
 * Action_BuyTimesPanelClose event.
 */
using UnityEngine;
using System.Collections.Generic;


public class TeamTypeView : View
{

    UITable instanceTab;
    private UILabel m_fbTimes;
    private UILabel m_fbOpenTimes;
    private UISprite m_addTimes;
    private GameObject m_buttomTip;

    private List<UITexture> m_bgList = new List<UITexture>();
    private List<GameObject> m_lockList = new List<GameObject>();
    private List<UILabel> m_conditionList = new List<UILabel>();

    /// <summary>
    /// Background texture names under NewUI/TeamIns/bg, one for each entry index from 0 to 5.
    /// </summary>
    private string[] picList = new string[6] { "0", "1", "2", "3", "4", "5" };  

    private List<string> m_teamOptionTime;
    /// <summary>
    /// Only the first value is used, as the second number in the entry count label.
    /// </summary>
    private List<int> m_teamNum;

    void Awake()
    {
        instanceTab = transform.FindChild("instanceList").GetComponent<UITable>();
        m_fbOpenTimes = transform.FindChild("Sprite/fbOpenTimes").GetComponent<UILabel>();
        m_fbTimes = transform.FindChild("fbTimes").GetComponent<UILabel>();

        m_teamOptionTime = MyTool.GetXmlChildToString(GameManager.ReceivedConfig["TeamOptionTime"]);
        m_teamNum = MyTool.GetXmlChild(GameManager.ReceivedConfig["TeamNum"]);
        m_addTimes = transform.FindChild("addTimes").GetComponent<UISprite>();
        m_buttomTip = transform.FindChild("buttonTip").gameObject;

        // Entries are children named 0 to 5 under instanceList; enterTeamInfoPanel parses that
        // name back into the index.
        for (int i = 0; i < 6; i++)
        {
            GameObject obj = instanceTab.transform.FindChild(i.ToString()).gameObject;
            UITexture tex = obj.GetComponent<UITexture>();
            tex.mainTexture = Resources.Load("NewUI/TeamIns/bg/" + picList[i]) as Texture2D;
            m_bgList.Add(tex);
            m_lockList.Add(instanceTab.transform.FindChild(i + "/lock").gameObject);
            m_conditionList.Add(instanceTab.transform.FindChild(i + "/Condition").GetComponent<UILabel>());
            UIEventListener.Get(tex.gameObject).onClick = enterTeamInfoPanel;
        }
        UIEventListener.Get(m_addTimes.gameObject).onClick = addFbTimes;
    }

    void OnEnable()
    {
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BuyTimesPanelClose), closeBuyPanel);
    }
    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BuyTimesPanelClose), closeBuyPanel);
    }

    public override void InitPage()
    {
        m_buttomTip.SetActive(false);
        string strOpenTime = string.Empty;
        // Values are joined with '-' after even indices and '/' after odd ones, so four values a,
        // b, c, d give a-b/c-d.
        for (int i = 0, ilen = m_teamOptionTime.Count; i < ilen; i++)
        {
            strOpenTime += m_teamOptionTime[i];
            if (i + 1 < ilen)
            {
                if (i % 2 == 1)
                {
                    strOpenTime += "/";
                }
                else
                {
                    strOpenTime += "-";
                }
            }
        }
        m_fbOpenTimes.text = XMLManager.GetContentDSTplt(2041) + strOpenTime;
        ComTool.SetReplaceLabel(m_fbTimes, 2039, GameManager.teamInfo.enterNum, m_teamNum[0]);
        // Entry i is unlocked when mapDiff contains i + 1. If the inner loop ends without a match,
        // j equals num and the entry is greyed out, locked and shows its unlock condition.
        int num = GameManager.teamInfo.mapDiff.Count;
        for (int i = 0; i < 6; i++)
        {
            T_base_team_map_diff_Template t1 = XMLManager.GetTeamBrush(i + 1);
            int j;
            for (j = 0; j < num; j++)
            {
                if (GameManager.teamInfo.mapDiff[j] == i + 1)
                {
                    m_bgList[i].color = Color.white;
                    m_lockList[i].SetActive(false);
                    ComTool.SetReplaceLabel(m_conditionList[i], 2121, t1.level);
                    break;
                }
            }
            if (j == num)
            {
                m_bgList[i].color = Color.black;
                m_lockList[i].SetActive(true);
                m_conditionList[i].gameObject.SetActive(true);
                setCondition(m_conditionList[i], t1.condition);
            }
        }
    }

    /// <summary>
    /// The white background that InitPage sets is the unlock test, so a click on a locked entry
    /// does nothing. With no entries left, the buy-times tip opens whichever entry was clicked.
    /// </summary>
    void enterTeamInfoPanel(GameObject obj)
    {
        if (GameManager.teamInfo.enterNum > 0)
        {
            int val = int.Parse((obj as GameObject).name);
            if (m_bgList[val].color == Color.white)
            {
                GameManager.teamInfo.chooseTypeId = val + 1;
                UIManager.instance.SetState(UIState.UI_TeamInfoPanel);
            }
        }
        else
        {
            addFbTimes(null);
        }
    }

    /// <summary>
    /// Buying more entries is allowed only once the count reaches 0; otherwise a fly text message
    /// is shown.
    /// </summary>
    void addFbTimes(GameObject obj)
    {
        if (GameManager.teamInfo.enterNum != 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2049));
            return;
        }
        m_buttomTip.SetActive(true);
        m_buttomTip.GetComponent<BuyFBTimsView>().setData();
    }

    void closeBuyPanel(params object[] args)
    {
        m_buttomTip.SetActive(false);
    }

    /// <summary>
    /// condition[0] picks the message template and condition[1] supplies its value. Type 2 splits
    /// the value into value / 100 and value % 100, so 1205 gives 12 and 5. Type 4 subtracts 100, so
    /// 105 gives 5. Any other type leaves the label unchanged.
    /// </summary>
    void setCondition(UILabel lab, List<int> condition)
    {
        switch (condition[0])
        {
            case 1:
                ComTool.SetReplaceLabel(lab, 2034, condition[1]);
                break;
            case 2:
                ComTool.SetReplaceLabel(lab, 2035, condition[1] / 100, condition[1] % 100);
                break;
            case 3:
                ComTool.SetReplaceLabel(lab, 2036, condition[1]);
                break;
            case 4:
                ComTool.SetReplaceLabel(lab, 2037, condition[1] - 100);
                break;
            default:
                break;
        }
    }



}
