/*
 * Confirmation popup: the confirm button sends explore request 3 and hides it, and the two cancel
 * buttons only hide it.
 */
#region

using UnityEngine;

#endregion

public class AbyssLastFloorView : MonoBehaviour
{
    private void Awake()
    {
        UIEventListener.Get(transform.FindChild("Cancel1").gameObject).onClick = ClickCancel;
        UIEventListener.Get(transform.FindChild("Cancel").gameObject).onClick = ClickClose;
        UIEventListener.Get(transform.FindChild("Button").gameObject).onClick = ClickSure;
    }

    private void ClickCancel(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The request is sent before hiding, and no response is awaited here.
    /// </summary>
    private void ClickSure(GameObject obj)
    {
        TcpSend.ReqExploreInfo(3);
        gameObject.SetActive(false);
    }

    private void ClickClose(GameObject obj)
    {
        gameObject.SetActive(false);
    }
}
