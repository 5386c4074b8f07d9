/*
 * Shows one image page of the system notice carousel, with its date range and a button that jumps
 * to the lottery shop.
 */
using UnityEngine;

public class GameNoticeTextue : MonoBehaviour
{
    private UITexture mText;
    private UILabel m_date;
    private GameObject m_goToShopBtn;
    /// <summary>
    /// The date label and shop button stay hidden until SetText supplies a texture.
    /// </summary>
    void Awake()
    {
        mText = transform.GetComponent<UITexture>();
        m_date = transform.FindChild("Date").GetComponent<UILabel>();
        m_goToShopBtn = transform.FindChild("Btn").gameObject;
        m_goToShopBtn.SetActive(false);

        m_date.enabled = false;

        UIEventListener.Get(m_goToShopBtn).onClick = GoToShop;
    }

    public void SetText(Texture texture, string start,string end)
    {
        mText.mainTexture = texture;
        m_date.text = string.Format(XMLManager.GetContentDSTplt(1279),start,end);
        m_date.enabled = true;
        m_goToShopBtn.SetActive(true);
    }

    /// <summary>
    /// Sets the shop to the lottery list, requests store data, then closes the hall mask and hides
    /// the system notice window.
    /// </summary>
    void GoToShop(GameObject go)
    {
        GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
        TcpSend.RequestStoreMsg();
        HallView.instance.CloseMask();
        HallView.instance.m_HallsystemNotice.SetActive(false);
    }
}
