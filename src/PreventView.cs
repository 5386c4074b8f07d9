/*
 * Shows a prompt whose text comes from the current entry of GameManager's m_Preventinfo. A bind
 * button opens the identity binding view, and a mask tap closes the prompt.
 */
using UnityEngine;

public class PreventView : MonoBehaviour {
    private GameObject m_BindBtn;//<! 绑定
    private UILabel m_ContentLabel;//<! 内容
    private GameObject m_Mask;

    private void Awake() {
        m_BindBtn = transform.FindChild("bindBtn").gameObject;
        m_ContentLabel = transform.FindChild("Label/contentLabel").GetComponent<UILabel>();
        m_Mask = transform.FindChild("Mask").gameObject;
        UIEventListener.Get(m_BindBtn).onClick = toBindIdentity;
        UIEventListener.Get(m_Mask).onClick = closePanel;
    }

    public void Init(params object[] args) {
        // The bind button appears only while no phone is bound.
        m_BindBtn.SetActive(!GameManager.uInfo.bindPhone);
        // The entry at NowKey holds an error-code id as text; it is parsed and replaced by that
        // code's desc, and non-numeric content makes int.Parse throw.
        string con = GameManager.instrance.m_Preventinfo.Items[GameManager.instrance.m_Preventinfo.NowKey].content;
        con = XMLManager.GetBaseErrorCodeDSTplt(int.Parse(con)).desc;
        m_ContentLabel.text = "      "+ con;
    }

    /// <summary>
    /// 关闭提示，去绑定身份
    /// </summary>
    private void toBindIdentity(GameObject go) {
        UIManager.instance.hallView.OpenBindIdentity();
        closePanel(this.gameObject);
    }

    /// <summary>
    /// 关闭提示
    /// </summary>
    private void closePanel(GameObject go) {
        // Both closing paths reset preventTipTime to 0 and destroy this object instead of pooling
        // it.
        GameManager.uInfo.preventTipTime = 0;
        Destroy(this.gameObject);
    }
}
