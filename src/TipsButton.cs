/*
 * Confirm dialog with a text label, a Submit button and a Cancel button. A caller sets the text
 * and, through SetSummitEvent, a target object and method name. Submit sends that message to the
 * target and leaves the dialog open; with no target or name, it destroys the dialog instead.
 * Cancel always destroys it.
 */
using UnityEngine;

public class TipsButton : MonoBehaviour
{
    private GameObject m_sendMsgObj;
    private string m_submitMethodName = string.Empty;
    private UILabel m_tipsTextLab;
    
    void Awake()
    {
        m_tipsTextLab = transform.FindChild("Tips").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("Submit").gameObject).onClick = Submit;
        UIEventListener.Get(transform.FindChild("Cancel").gameObject).onClick = CloseUI;
    }

    public void SetTipsText(string tips_text)
    {
        m_tipsTextLab.text = tips_text;
    }

    public void SetSummitEvent(GameObject obj, string method_name)
    {
        m_sendMsgObj = obj;
        m_submitMethodName = method_name;
    }

    void Submit(GameObject obj)
    {
        if (m_sendMsgObj != null && (!string.IsNullOrEmpty(m_submitMethodName)))
        {
            m_sendMsgObj.SendMessage(m_submitMethodName);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void CloseUI(GameObject obj)
    {
        Destroy(gameObject);
    }
}
