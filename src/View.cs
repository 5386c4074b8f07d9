using UnityEngine;

/// <summary>
/// Base of the screens and panels. UIManager opens a screen with InitPage (InitPage(args) when it
/// is given arguments), servers push new data with RefreshPage(code, payload...), and the panel's
/// alpha is reset when the screen goes back to the pool. The helpers find children by path below
/// this object and reach the NotifyManager event bus.
/// </summary>
public class View : MonoBehaviour
{
    public virtual void InitPage()
    {
    }

    public virtual void InitPage(params object[] args)
    {
    }

    public virtual void RefreshPage(params object[] args)
    {
    }

    protected virtual void OnDestroy()
    {
    }

    /// <summary>
    /// Makes the screen's panel fully opaque again after a fade.
    /// </summary>
    public void SetPanelAlpha()
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.alpha = 1f;
        }
    }

    public void RaiseEvent(string name, params object[] args)
    {
        NotifyManager.RaiseEventHandle(name, args);
    }

    protected void AddEventHandler(string name, NotifyManager.standardDelegate handle)
    {
        NotifyManager.AddEventHandle(name, handle);
    }

    protected void RemoveEventHandler(string name, NotifyManager.standardDelegate handle)
    {
        NotifyManager.RemoveEventHandle(name, handle);
    }

    /// <summary>
    /// The child at path below this object, or null.
    /// </summary>
    protected GameObject FindChildObj(string path)
    {
        Transform child = transform.Find(path);
        return child != null ? child.gameObject : null;
    }

    protected T GetChildComponent<T>(string path) where T : Component
    {
        GameObject obj = FindChildObj(path);
        return obj != null ? obj.GetComponent<T>() : null;
    }

    protected void RegisterOnClick(string path, UIEventListener.VoidDelegate onClick)
    {
        GameObject obj = FindChildObj(path);
        if (obj != null)
        {
            UIEventListener.Get(obj).onClick = onClick;
        }
    }

    protected void SetActive(string path, bool active)
    {
        SetActive(FindChildObj(path), active);
    }

    protected void SetActive(GameObject obj, bool active)
    {
        if (obj != null)
        {
            obj.SetActive(active);
        }
    }

    protected void SetActive(Component component, bool active)
    {
        if (component != null)
        {
            component.gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// Shows the content-table text of textId on the label at path.
    /// </summary>
    protected void SetLabel(string path, int textId)
    {
        SetLabel(GetChildComponent<UILabel>(path), XMLManager.GetContentDSTplt(textId));
    }

    protected void SetLabel(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }
}
