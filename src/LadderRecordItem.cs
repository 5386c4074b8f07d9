/*
 * Shows one challenge-log entry with three parts: a win or lose sprite, the score change with a
 * sign and colour, and a text from a template chosen by log type and outcome with the opponent's
 * name filled in. The button opens the opponent's player info, using the id stored by the last
 * SetInfo.
 */
using UnityEngine;
using selvavel.proto.message;

public class LadderRecordItem : MonoBehaviour
{
    UISprite m_result;
    UILabel m_logContent;
    UILabel m_scroe;

    int m_playerId;

    void Awake()
    {
        m_result = transform.FindChild("Result").GetComponent<UISprite>();
        m_logContent = transform.FindChild("Content").GetComponent<UILabel>();
        m_scroe = transform.FindChild("Score").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("Button").gameObject).onClick = DoShowPlayerMsg;
    }

    public void SetInfo(ChallengeLogMsg msg)
    {
        m_playerId = msg.targetId;
        // Only win == 1 counts as a win. Any other value is shown as a loss with a minus sign.
        if (msg.win == 1)
        {
            m_result.spriteName = "ladder_win";
            m_scroe.text = "+" + msg.score;
            m_scroe.color = new Color(1, 0.8976378f, 0);
        }
        else
        {
            m_result.spriteName = "ladder_lose";
            m_scroe.text = "-" + msg.score;
            m_scroe.color = Color.white;
        }
        // Types 1 to 4 each pick a pair of templates, the first for a win and the second for a
        // loss. For any other type, contentId stays 0 and the content label is left as it was.
        int contentId = 0;
        switch (msg.type)
        {
            case 1:
                if (msg.win == 1)
                    contentId = 1652;
                else
                    contentId = 1653;
                break;
            case 2:
                if (msg.win == 1)
                    contentId = 1654;
                else
                    contentId = 1655;
                break;
            case 3:
                if (msg.win == 1)
                    contentId = 1656;
                else
                    contentId = 1657;
                break;
            case 4:
                if (msg.win == 1)
                    contentId = 1658;
                else
                    contentId = 1659;
                break;
            default:
                break;
        }
        if (contentId != 0)
            ComTool.SetReplaceLabel(m_logContent, contentId, msg.targetName);
    }

    void DoShowPlayerMsg(GameObject go)
    {
        UIManager.instance.ShowPlayerMsg(m_playerId, 2);
    }
}
