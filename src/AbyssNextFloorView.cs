/*
 * Popup offering the next floor: confirm sends explore request 4, the "Cancel" button sends
 * request 3, and the "Cancel1" button only hides it.
 */
#region

using UnityEngine;

#endregion

public class AbyssNextFloorView : MonoBehaviour
{
    private UILabel needTimeLab;
    private UILabel costLab;

    private void Awake()
    {
        UIEventListener.Get(transform.FindChild("Cancel1").gameObject).onClick = ClickClose;
        UIEventListener.Get(transform.FindChild("Cancel").gameObject).onClick = ClickCancel;
        UIEventListener.Get(transform.FindChild("Button").gameObject).onClick = ClickSure;
        costLab =
                        transform.FindChild("PayGold").GetComponent<UILabel>();
    }

    private void ClickCancel(GameObject obj)
    {
        TcpSend.ReqExploreInfo(3);
        gameObject.SetActive(false);
    }

    private void ClickSure(GameObject obj)
    {
        TcpSend.ReqExploreInfo(4);
        gameObject.SetActive(false);
    }

    private void ClickClose(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills the PayGold label with content template 6234 and the suggested level; costLab comes
    /// from Awake, so Awake must run first.
    /// </summary>
    public void SetData(int suggestLevel)
    {
        costLab.text = string.Format(XMLManager.GetContentDSTplt(6234),
                            suggestLevel.ToString());
    }
}
