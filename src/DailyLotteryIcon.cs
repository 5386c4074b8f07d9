/*
 * Shows one daily lottery icon. SetData looks up the children on every call, sets the sprite name
 * from the id (id 5 gives DailyLottery_item5), and shows Box1 when the icon is selected and Box2
 * when it is not.
 */
using UnityEngine;

public class DailyLotteryIcon : MonoBehaviour
{
    private UISprite m_Icon;
    private GameObject m_select;
    private GameObject m_quality;

    public void SetData(int id,bool isSelect)
    {
        m_Icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_select = transform.FindChild("Box1").gameObject;
        m_quality = transform.FindChild("Box2").gameObject;

        m_Icon.spriteName = "DailyLottery_item" + id;
        m_select.SetActive(isSelect?true:false);
        m_quality.SetActive(isSelect ? false : true);
    }
}
