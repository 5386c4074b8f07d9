/*
 * Shows a chat player's card with name, VIP level, fight capacity and up to three hero heads, and
 * lets the local player send that player a friend request. OpenAddFriend fills the card and stores
 * the target id that SendAddFriendInfo later sends. The add button is hidden when the target is
 * the local player or already appears in GameManager.friendList. Closing, by button or after
 * sending, hides the card and calls HallView.OpenSurprisePanel.
 */
using UnityEngine;

public class AddFriend : MonoBehaviour
{
    UILabel mPlayInfoText;
    UILabel m_Fight;
    UILabel m_vip;
    GameObject m_FristPicObj;
    GameObject m_SecondPicObj;
    GameObject m_ThirdPicObj;
    GameObject m_AddBtn;

    /// <summary>
    /// Player id of the card's target, set in OpenAddFriend and read by FindFriendListId and
    /// SendAddFriendInfo.
    /// </summary>
    int m_AddFriendId;

    void Awake()
    {
        m_FristPicObj = transform.FindChild("Parent/FristHero").gameObject;
        m_SecondPicObj = transform.FindChild("Parent/SecondHero").gameObject;
        m_ThirdPicObj = transform.FindChild("Parent/ThirdHero").gameObject;
        m_AddBtn = transform.FindChild("Parent/AddBtn").gameObject;
        mPlayInfoText = transform.FindChild("Parent/heroInfo").GetComponent<UILabel>();
        m_Fight = transform.FindChild("Parent/fight").GetComponent<UILabel>();
        m_vip = transform.FindChild("Parent/Vip").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("Parent/ColoseAddFriend").gameObject).onClick = CloseAddFriendAction;
        UIEventListener.Get(m_AddBtn).onClick = SendAddFriendInfo;
    }

    /// <summary>
    /// 打开添加好友界面
    /// </summary>
    /// <param name="mGetPlayInfo"></param>
    public void OpenAddFriend(ChatPlayerInfo mGetPlayInfo)
    {
        // Activating first lets Awake run, if this object started inactive, before the cached
        // child references below are used.
        gameObject.SetActive(true);
        m_AddFriendId = mGetPlayInfo.playerId;
        if (m_AddFriendId == GameManager.uInfo.playerId || FindFriendListId())
        {
            m_AddBtn.SetActive(false);
        }
        else
        {
            m_AddBtn.SetActive(true);
        }
        mPlayInfoText.text = mGetPlayInfo.playerName;
        m_vip.text = mGetPlayInfo.vip.ToString();
        m_Fight.text = mGetPlayInfo.fightCapacity.ToString();
        SetHeroHeadPictrue(m_FristPicObj, mGetPlayInfo.heroId1);
        SetHeroHeadPictrue(m_SecondPicObj, mGetPlayInfo.heroId2);
        SetHeroHeadPictrue(m_ThirdPicObj, mGetPlayInfo.heroId3);
    }

    private void CloseAddFriendAction(GameObject obj)
    {
        gameObject.SetActive(false);
        HallView.instance.OpenSurprisePanel();
    }

    /// <summary>
    /// 发送添加好友的请求
    /// </summary>
    /// <param name="obj"></param>
    private void SendAddFriendInfo(GameObject obj)
    {
        TcpSend.ReqApplyFriend(m_AddFriendId);
        // Sending also closes the card, so the surprise panel opens after each request.
        CloseAddFriendAction(obj);
        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(812));
    }

    /// <summary>
    /// 判断是否已经加过这个好友了
    /// </summary>
    /// <returns></returns>
    private bool FindFriendListId()
    {
        for (int i = 0; i < GameManager.friendList.Count; i++)
        {
            // Each friend entry holds two player ids and a match on either one counts; an empty
            // list returns false.
            if (m_AddFriendId == GameManager.friendList[i].playerIdA || m_AddFriendId == GameManager.friendList[i].playerIdB)
            {
                return true;
            }
        }
        return false;
    }

    private void SetHeroHeadPictrue(GameObject obj, int heroId)
    {
        // An id without a hero template hides its slot, so the sprite left from a previous card is
        // not shown.
        if (XMLManager.heroDs.HasTemplate(heroId))
        {
            obj.SetActive(true);
            T_base_hero_Template base_hero_Template = XMLManager.GetHeroTplt(heroId);
            obj.GetComponent<UISprite>().spriteName = base_hero_Template.head_pic;
            // The slot's own sprite gets head_pic, while its headPic child gets the sprite that
            // getHeroQuality returns for the template's quality.
            obj.transform.Find("headPic").gameObject.GetComponent<UISprite>().spriteName = UIManager.instance.getHeroQuality(base_hero_Template.quality);
        }
        else
        {
            obj.SetActive(false);
        }

    }
}
