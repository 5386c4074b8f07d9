using UnityEngine;

/// <summary>
/// Base of the hall's second windows (gold exchange, energy and challenge top-ups): a View whose
/// content is redrawn by UpdateInfo. Init hooks the "CloseBtn" child to the hall's close of these
/// windows.
/// </summary>
public class SecondWindowBase : View
{
    public void Init()
    {
        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = DoClose;
    }

    public virtual void UpdateInfo()
    {
    }

    private void DoClose(GameObject go)
    {
        UIManager.instance.hallView.DoCloseInterface(go);
    }
}
