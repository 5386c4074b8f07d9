/*
 * One row of the server list. DoAwake must run before Init: it caches the child widgets and hooks
 * the Bg click. Init shows the name, and for types 1 to 3 its own state text and colour; any other
 * type gets empty text in white. The new icon shows only for type 1, and the user icon only when
 * the site id is in the login sites. A click stores the site id and switches to the enter-game
 * view.
 */
using UnityEngine;

public class ServerItem : MonoBehaviour
{
    private UILabel m_nameLab;
    private UILabel m_stateLab;
    private int m_siteId;
    private GameObject m_userIcon;
    private UISprite m_newIcon;

    public void DoAwake()
    {
        m_nameLab = this.transform.FindChild("Name").GetComponent<UILabel>();
        m_stateLab = this.transform.FindChild("State").GetComponent<UILabel>();
        m_userIcon = this.transform.FindChild("User").gameObject;
        m_newIcon = this.transform.FindChild("New").GetComponent<UISprite>();
        UIEventListener.Get(this.transform.FindChild("Bg").gameObject).onClick = ClickServiceEvent;

    }
    public void Init(T_sevice_list_Template templ)
    {
        m_siteId = templ.id;
        m_nameLab.text = templ.site_name;
        string text = string.Empty;
        Color color = Color.white;
        // The icon is reset before branching, so a reused pooled row does not keep an earlier new
        // icon.
        m_newIcon.enabled = false;
        if (templ.type == 1)
        {
            text = XMLManager.GetContentDSTplt(6179);
            color = GlobelManager.COLOR_SERVER_NEW;
            m_newIcon.enabled = true;
        }
        else if (templ.type == 2)
        {
            text = XMLManager.GetContentDSTplt(6180);
            color = GlobelManager.COLOR_SERVER_FULL;
        }
        else if (templ.type == 3)
        {
            text = XMLManager.GetContentDSTplt(6181);
            color = GlobelManager.COLOR_SERVER_MAINTENANCE;
        }

        m_stateLab.text = text;
        m_stateLab.color = color;

        // The site id is compared as a string against loginSites.
        m_userIcon.SetActive(Loginmanager.Instance.loginSendInfo.loginSites.Contains(m_siteId.ToString()));
    }

    void ClickServiceEvent(GameObject obj)
    {
        Loginmanager.Instance.SetServiceIndex(m_siteId);
        Loginmanager.Instance.SwitchUI(LoginUI.EnterGame);
    }
}
