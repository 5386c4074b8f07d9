/*
 * Shows a small panel reporting a remaining count against a maximum. ShowTip fills both labels,
 * changing the title only when type is 0, and CloseSelf just deactivates the object.
 */
using UnityEngine;

public class EnoughVipTip : MonoBehaviour
{
    private UILabel title;
    private UILabel times;

    void Awake()
    {
        title = transform.FindChild("title").GetComponent<UILabel>();
        times = transform.FindChild("Times").GetComponent<UILabel>();
        // A fixed depth of 24 orders this panel against other NGUI panels.
        GetComponent<UIPanel>().depth = 24;
    }

    void CloseSelf(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    public void ShowTip(int type,int leftTime, int maxTime)
    {
        if (type == 0)
        {
            ComTool.SetLabel(title, 1770);
        }
        ComTool.SetReplaceLabel(times, 655, new object[] { leftTime.ToString(), maxTime.ToString() });
    }

}
