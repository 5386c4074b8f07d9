/*
 * Builds a combat number at a target's position. SetNum resets the label, sets its color from the
 * battle mode and the target's tag, and builds the text from the AttackDescript case and the sign
 * of the value. It then places the object at the target's screen point. OnDisable moves the object
 * to a fixed far position.
 */
using UnityEngine;

/// <summary>
/// 文字飘出的效果
/// </summary>
public class HUDNum : MonoBehaviour
{
    private UILabel m_num;
    private Transform m_target;
    private Vector3 m_pos;
    /// <summary>
    /// Captured in Awake so each SetNum can restore the color left by a previous use.
    /// </summary>
    private Color m_defaultColor;

    void Awake()
    {
        m_num = transform.FindChild("Num").GetComponent<UILabel>();
        m_defaultColor = m_num.color;
    }

    void OnDisable()
    {
        transform.position = new Vector3(1000, 1000, 1000);
    }

    public void SetNum(Transform tar, int value, AttackDescript ad)
    {
        // Text, font size and color are reset so a reused label keeps nothing from its previous
        // number.
        m_num.text = string.Empty;
        m_target = tar;
        // The position is read once, so the number stays where the target was when it was set.
        m_pos = m_target.position;
        m_num.text = null;
        m_num.fontSize = 30;
        m_num.color = m_defaultColor;

        // Colors are set only in AI or real-time battles; elsewhere the label uses its original
        // color.
        if (GameManager.instrance.AIRun() || GameManager.instrance.TypeRealTimeBattle())
        {
            if (m_target.CompareTag("Player"))
            {
                m_num.color = Color.red;
            }
            else
            {
                m_num.color = new Color(1.0f, 163 /255.0f, 4 /255.0f);
            }
        }

        switch (ad)
        {
            case AttackDescript.none:
                // A negative value is shown in green, with "+" only on Player targets: -15 shows
                // "+15" on a Player and "15" elsewhere. A value of 15 shows "-15", and 0 leaves
                // the label empty.
                if (value < 0)
                {
                    m_num.color = new Color(90/255.0f, 247 /255.0f, 5 /255.0f);
                    m_num.text += ((m_target.CompareTag("Player")) ? "+" : string.Empty) + Mathf.Abs(value).ToString();
                }
                else if (value > 0)
                {
                    m_num.text += "-" + Mathf.Abs(value).ToString();
                }
                break;
            case AttackDescript.immunity_magic:
                // These cases show fixed text looked up from the content table by id, whatever the
                // value.
                m_num.text = XMLManager.GetContentDSTplt(6024);
                break;
            case AttackDescript.god:
                m_num.text = XMLManager.GetContentDSTplt(6025);
                break;
            case AttackDescript.parry:
                // A parry of 0 leaves the label empty.
                if (value != 0)
                {
                    m_num.text = XMLManager.GetContentDSTplt(6201) + "-" + Mathf.Abs(value).ToString();
                }
                break;
            case AttackDescript.not_hit:
                m_num.text = XMLManager.GetContentDSTplt(6026);
                break;
            case AttackDescript.dodge:
                m_num.text = XMLManager.GetContentDSTplt(6027);
                break;
            case AttackDescript.critical:
                // Critical hits use font size 60, and the prefix text is followed by the absolute
                // value with no minus sign.
                m_num.fontSize = 60;
                if (value != 0)
                {
                    m_num.text += XMLManager.GetContentDSTplt(6202) + Mathf.Abs(value).ToString();
                }
                break;
            case AttackDescript.parryCritical:
                m_num.fontSize = 60;
                if (value != 0)
                {
                    m_num.text = XMLManager.GetContentDSTplt(6028) + "-" + Mathf.Abs(value).ToString();
                }
                break;
            case AttackDescript.rebound:
                if (value != 0)
                {
                    m_num.text += XMLManager.GetContentDSTplt(6203) + Mathf.Abs(value).ToString();
                }
                break;
            default:
                break;
        }
        // The screen point uses the position captured at the start and an offset of 0.
        transform.position = UITool.SetWorldToUIPoint(m_pos, 0);
    }
}
