/*
 * Confirm dialog whose cancel and confirm buttons, wired in Awake, both only hide the panel.
 */
using UnityEngine;

public class AbyssConnotView : MonoBehaviour 
{
    UILabel needTimeLab;
    void Awake()
    {
        UIEventListener.Get(transform.FindChild("Cancel1").gameObject).onClick = ClickCancel;
        UIEventListener.Get(transform.FindChild("Button").gameObject).onClick = ClickSure;
    }
    
    void ClickCancel(GameObject obj)
    {
        gameObject.SetActive(false);
    }
    void ClickSure(GameObject obj)
    {
        gameObject.SetActive(false);
    }
}
