/*
 * One row of the VIP upgrade list: InitData sets its description text and its icon sprite name.
 */
using UnityEngine;

public class VipDescItem : MonoBehaviour
{

    UISprite m_Icon;//图片
    UILabel m_Desc;//说明

    void Awake()
    {
        m_Icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_Desc = transform.FindChild("Desc").GetComponent<UILabel>();
    }

    public void InitData(string strDesc, string mIconName)
    {
        m_Desc.text = strDesc;
        m_Icon.spriteName = mIconName;
    }
}
