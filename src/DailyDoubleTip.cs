/*
 * Shows the daily-double note for one system type. Init sets the tip text once, choosing between a
 * "now active" text and an opening-conditions text. Update runs every frame and shows a
 * remaining-time countdown only while the current double event's id equals mType and time is left.
 * GetContent assembles the tip text from the daily-double config row for the type.
 */
using UnityEngine;

public class DailyDoubleTip : MonoBehaviour
{
    UILabel tipName;
    UILabel timeTip;
    private int mType;

    /// <summary>
    /// Init may be called before Unity has run Awake on an inactive object, so this flag lets Init
    /// run the lookups itself. A later Unity Awake only reassigns the same references.
    /// </summary>
    private bool hasAwake = false;

    private void Awake()
    {
        hasAwake = true;
        tipName = transform.FindChild("1").GetComponent<UILabel>();
        timeTip = transform.FindChild("leftTime").GetComponent<UILabel>();
    }

    public void Init(int systemType)
    {
        if (!hasAwake)
        {
            Awake();
        }

        // Init activates the object and hides the countdown; Update turns the countdown back on
        // when the conditions hold.
        gameObject.SetActive(true);
        timeTip.gameObject.SetActive(false);
        mType = systemType;
        // A null currId list gives an empty tip. Otherwise the "now" text appears only when the
        // first current id equals systemType, and any later entries are ignored.
        if (UIManager.dailyDoubleInfo.currId == null)
            tipName.text = string.Empty;
        else
        {
            if (UIManager.dailyDoubleInfo.currId.Count > 0 && UIManager.dailyDoubleInfo.currId[0] == systemType)
            {
                tipName.text = GetContent(true,systemType);
            }
            else
            {
                tipName.text = GetContent(false,systemType);
            }
        }
        
    }

    void Update()
    {
        // The label's active state changes only on a transition, while its text is rewritten every
        // frame the countdown is shown.
        if (GameManager.instrance.GetDailyDoubleTime() > 0)
        {
            if (GameManager.instrance.GetDouble().id == mType)
            {
                if (!timeTip.gameObject.activeSelf)
                {
                    timeTip.gameObject.SetActive(true);
                }
                timeTip.text = MyTool.TimeFormat(GameManager.instrance.GetDailyDoubleTime(),3);
            }
            else
            {
                if (timeTip.gameObject.activeSelf)
                {
                    timeTip.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (timeTip.gameObject.activeSelf)
            {
                timeTip.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Builds the tip text in parts: a green "now" text, or an intro text plus a green name for
    /// each open condition. A text chosen by the row id follows, then a property text chosen by
    /// doubleValue[0], and finally the multiplier. Any value that matches no case adds nothing.
    /// </summary>
    private string GetContent(bool isNow,int systemType)
    {
        string content = string.Empty;
        T_base_activity_daily_double doubleData = XMLManager.baseActivityDouble.DataSet[systemType];
        int openIndex,propertyIndex;
        if (isNow)
        {
            // "[00ff00]…[-]" is NGUI colour markup: the enclosed text is drawn green, and "[-]"
            // returns to the previous colour.
            content += "[00ff00]" + XMLManager.GetContentDSTplt(5324) + "[-]";
        }
        else
        {
            content += XMLManager.GetContentDSTplt(5323);
            for (int i = 0; i < doubleData.open_parameter.Count; i++)
            {
                // Only the first element of each open_parameter entry chooses the condition text,
                // and the codes run from 1 to 7.
                openIndex = doubleData.open_parameter[i][0];
                switch (openIndex)
                {
                    case 1:
                        content += "[00ff00]" + XMLManager.GetContentDSTplt(3192) + "[-]";
                        break;
                    case 2:
                        content += "[00ff00]" + XMLManager.GetContentDSTplt(3194) + "[-]";
                        break;
                    case 3:
                        content += "[00ff00]" + XMLManager.GetContentDSTplt(3196) + "[-]";
                        break;
                    case 4:
                        content += "[00ff00]" + XMLManager.GetContentDSTplt(3198) + "[-]";
                        break;
                    case 5:
                        content += "[00ff00]" + XMLManager.GetContentDSTplt(3200) + "[-]";
                        break;
                    case 6:
                        content += "[00ff00]" + XMLManager.GetContentDSTplt(3202) + "[-]";
                        break;
                    case 7:
                        content += "[00ff00]" + XMLManager.GetContentDSTplt(3204) + "[-]";
                        break;
                }
            }
        }

        openIndex = doubleData.id;
        switch (openIndex)
        {
            case 1:
                content += XMLManager.GetContentDSTplt(5325);
                break;
            case 2:
                content += XMLManager.GetContentDSTplt(5326);
                break;
            case 3:
                content += XMLManager.GetContentDSTplt(5327);
                break;
            case 4:
                content += XMLManager.GetContentDSTplt(5328);
                break;
            case 5:
                content += XMLManager.GetContentDSTplt(5329);
                break;
            case 6:
                content += XMLManager.GetContentDSTplt(5330);
                break;
        }

        // doubleValue[0] selects the property text and doubleValue[1] is the multiplier. For
        // example, [4, 2] appends text 6002, then text 6200, "2", "[-]" and text 6007.
        propertyIndex = doubleData.doubleValue[0];
        switch (propertyIndex)
        {
            case 1:
                content += XMLManager.GetContentDSTplt(6001);
                break;
            case 4:
                content += XMLManager.GetContentDSTplt(6002);
                break;
            case 5:
                content += XMLManager.GetContentDSTplt(6003);
                break;
            case 6:
                content += XMLManager.GetContentDSTplt(6004);
                break;
            
            // The order of the cases does not matter; 14 and 7 are matched exactly like the
            // others.
            case 14:
                content += XMLManager.GetContentDSTplt(6005);
                break;
            case 7:
                content += XMLManager.GetContentDSTplt(6006);
                break;
        }
        propertyIndex = doubleData.doubleValue[1];
        content += XMLManager.GetContentDSTplt(6200) + propertyIndex + "[-]" + XMLManager.GetContentDSTplt(6007);
        return content;

    }
}
