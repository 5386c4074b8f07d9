/*
 * Runs a dismissable notice popup whose close button and background both call CloseUI, which hides
 * it and the hall mask and then opens either the account-binding view or the evaluate and surprise
 * panels. SetTitle fills the title label and sets GameManager's isShowArenaTip flag.
 */
using UnityEngine;

public class ArenaNoticeTip : MonoBehaviour 
{
    private UILabel m_Title;
    private TweenScale ts;
    private void Awake()
    {
        m_Title = transform.FindChild("Title").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("ColoseNotice").gameObject).onClick = CloseUI;
        UIEventListener.Get(transform.FindChild("Bg").gameObject).onClick = CloseUI;
    }

    private void CloseUI(GameObject btn)
    {
        HallView.instance.CloseMask();
        gameObject.SetActive(false);
        //如果未绑定账号
        if (GameManager.uInfo.bingPhone == 0 || GameManager.uInfo.isTourist == 0)
        {
            if (GuideManager.instance.IsCloseGuide())
            {
                UIManager.instance.hallView.OpenBingAccount();
                // Returning here skips the evaluate and surprise panels for this close.
                return;
            }         
        }
        HallView.instance.OpenEvaluatePanel();
        HallView.instance.OpenSurprisePanel();
    }

    public void SetTitle(string ss)
    {
        ComTool.SetReplaceLabel(m_Title, 1517, ss);
        GameManager.instrance.isShowArenaTip = true;
    }
}
