using UnityEngine;

/// <summary>
/// A gem icon of the mosaic screen. In the gem list (SetInfo with a bag entry) a tap socketing the
/// gem takes one from the stack and BackDiamond puts one back; on a socket or in the synthesis
/// panel (SetInfo with a gem id) it only shows that gem. The socket icons are used by MosaicView
/// before their own Awake has run, so each call looks its parts up first if needed.
/// </summary>
public class MossaicItem : MonoBehaviour
{
    public BagItemInfo bagInfo;
    private MosaicView m_view;
    private int m_stoneId;
    private UISprite m_icon;
    private UILabel m_numLab;
    private GameObject m_upEffect;
    private GameObject m_noHoleEffect;

    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_numLab = transform.FindChild("Num").GetComponent<UILabel>();
        m_upEffect = transform.FindChild("UpEffect").gameObject;
        m_noHoleEffect = transform.FindChild("NoHoleEffect").gameObject;
        UIEventListener.Get(gameObject).onClick = DoMosaic;
    }

    /// <summary>
    /// A gem stack of the list; show_effect plays the socket effect on it.
    /// </summary>
    public void SetInfo(BagItemInfo info, bool show_effect, MosaicView view)
    {
        bagInfo = info;
        m_view = view;
        SetInfo(info.id);
        m_numLab.text = info.num.ToString();
        m_upEffect.SetActive(show_effect);
    }

    public void SetInfo(int stone_id)
    {
        if (null == m_icon)
        {
            Awake();
        }
        m_stoneId = stone_id;
        m_icon.spriteName = XMLManager.GetBaseItemSDTplt(stone_id).pic_id;
    }

    public void BackDiamond()
    {
        bagInfo.num++;
        m_numLab.text = bagInfo.num.ToString();
        gameObject.SetActive(true);
    }

    public void ShowUpEffect()
    {
        if (null == m_icon)
        {
            Awake();
        }
        m_noHoleEffect.SetActive(false);
        m_upEffect.SetActive(true);
    }

    public void ShowNoHoleEffect()
    {
        if (null == m_icon)
        {
            Awake();
        }
        m_upEffect.SetActive(false);
        m_noHoleEffect.SetActive(true);
    }

    public void RemoveEffect()
    {
        if (null == m_icon)
        {
            Awake();
        }
        m_upEffect.SetActive(false);
        m_noHoleEffect.SetActive(false);
    }

    private void DoMosaic(GameObject obj)
    {
        // Socket icons have no view; they are tapped through MosaicView's own handler.
        if (null == m_view || null == bagInfo || bagInfo.num <= 0)
        {
            return;
        }
        if (m_view.AddDiamond(XMLManager.GetBaseItemSDTplt(m_stoneId), XMLManager.GetBaseStone(m_stoneId)))
        {
            bagInfo.num--;
            m_numLab.text = bagInfo.num.ToString();
            if (bagInfo.num <= 0)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
