/*
 * Shows a share panel with a background image downloaded from GameManager's codUrl and a list of
 * share rewards read from config. A share button sends that image through ShareSDK to one of four
 * platforms. Init writes the remaining-claims text. While no background texture is set, it builds
 * the reward cells once and starts the GetImage download with the server-wait indicator on. A
 * share button sets isTouchBtn, and when the app regains focus, SetNum waits one second and
 * ShareSuccess requests the award, up to the configured maximum.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Sharepanel : MonoBehaviour
{
    private GameObject m_close;
    private GameObject m_qqShare;
    private GameObject m_wechatShare;
    public GUISkin demoSkin;
    private cn.sharesdk.unity3d.ShareSDK ssdk;

    private UITexture m_bg;//bg
    private UILabel m_liftTime;//剩余领取次数
    private UITable m_rewardTab;//奖励表格
    /// <summary>
    /// Rows from the ShareTheReward config. Init reads each row as id, count and RewardType value,
    /// in that order.
    /// </summary>
    List<List<int>> m_shareTheReward;//分享奖励
    /// <summary>
    /// Read from ShareOfTimes. The remaining claims are this value minus GameManager's
    /// codeAwardNum.
    /// </summary>
    private int m_maxLiftNum;//最大领取次数
    private GameObject m_qqZoneShare;
    private GameObject m_weChatMomentsShare;
    /// <summary>
    /// Parent of the share buttons, reward table and count text. It stays hidden until the
    /// background image loads.
    /// </summary>
    private GameObject m_hide;
    void Awake()
    {
        m_close = transform.FindChild("Close").gameObject;
        m_hide = transform.FindChild("Hide").gameObject;
        m_qqShare = m_hide.transform.FindChild("QQShare").gameObject;
        m_qqZoneShare = m_hide.transform.FindChild("QQZone").gameObject;
        m_wechatShare = m_hide.transform.FindChild("WechatShare").gameObject;
        m_weChatMomentsShare = m_hide.transform.FindChild("WeChatMoments").gameObject;
        m_bg = transform.FindChild("BackGround").GetComponent<UITexture>();
        m_rewardTab = m_hide.transform.FindChild("RewardTable").GetComponent<UITable>();
        m_liftTime = m_hide.transform.FindChild("LeftTimeText").GetComponent<UILabel>();
        ssdk = GameManager.instrance.transform.GetComponent<cn.sharesdk.unity3d.ShareSDK>();
        m_shareTheReward = MyTool.GetXmlSecondaryChild(GameManager.ReceivedConfig["ShareTheReward"]);
        // int.Parse throws if ShareOfTimes is not a number.
        m_maxLiftNum = int.Parse(GameManager.ReceivedConfig["ShareOfTimes"]);
        UIEventListener.Get(m_close).onClick = OnClose;
        UIEventListener.Get(m_qqShare).onClick = OnQQShare;
        UIEventListener.Get(m_wechatShare).onClick = OnWechatShare;
        UIEventListener.Get(m_qqZoneShare).onClick = OnQQZoneShare;
        UIEventListener.Get(m_weChatMomentsShare).onClick = OnWeChatMomentsShare;
    }

    public void Init()
    {
        print("领取次数：= " + GameManager.instrance.codeAwardNum);
        // For example, a maximum of 3 with 1 claim used gives "2/3".
        m_liftTime.text = (m_maxLiftNum - GameManager.instrance.codeAwardNum) + "/" + m_maxLiftNum;
        // The download and the cell build run only while the background has no texture. Once
        // GetImage sets one, later Init calls only refresh the count text.
        if (m_bg.mainTexture == null)
        {
            GameManager.instrance.WaitServier(true);
            // Cells are added only to an empty table, so opening the panel again does not add a
            // second set.
            if (m_rewardTab.GetChildList().Count == 0)
            {
                for (int i = 0; i < m_shareTheReward.Count; i++)
                {
                    GameObject rewardObj = PoolManager.instrance.GetResource("UI_RewardItem", m_rewardTab.transform,
                        LayerMask.NameToLayer("BlurTip"));
                    RewardItemScript item =rewardObj.GetComponent<RewardItemScript>();
                    item.Init(UIManager.instance.GetRewardItem(m_shareTheReward[i][0], m_shareTheReward[i][1],
                        (RewardType)m_shareTheReward[i][2]));
                }
            }
            m_hide.SetActive(false);
            StartCoroutine("GetImage");
        }
    }

    /// <summary>
    /// On success the texture is applied if there is one, the hidden group is shown and the table
    /// is relaid out. On error only the message is logged, so m_hide stays hidden.
    /// WaitServier(false) runs in both cases, matching the true set in Init.
    /// </summary>
    IEnumerator GetImage()
    {
        Debug.Log("图片地址："+GameManager.instrance.codUrl);
        WWW www = new WWW(GameManager.instrance.codUrl);
        yield return www;
        if (www.error == null)
        {
            Texture mText = www.texture;
            if (null != mText)
            {
                m_bg.mainTexture = mText;
            }
            m_hide.SetActive(true);
            m_rewardTab.repositionNow = true;
        }
        else
        {
            Debug.Log("加载资源异常信息：" + www.error);
            yield return null;
        }
        GameManager.instrance.WaitServier(false);
    }

    private void OnClose(GameObject obj)
    {
        PoolManager.instrance.RecycleResource(gameObject);
    }
    private void OnQQShare(GameObject obj)
    { 
        // Each share handler sets isTouchBtn. The share's own result is not read, so coming back
        // to the app after any of these buttons counts as a success.
        isTouchBtn = true;
        cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
        content.SetImageUrl(GameManager.instrance.codUrl);
        content.SetShareType((int)cn.sharesdk.unity3d.ContentType.Image);
        ssdk.ShareContent(cn.sharesdk.unity3d.PlatformType.QQ, content);
    }
    private void OnWechatShare(GameObject obj)
    {
        cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
        content.SetImageUrl(GameManager.instrance.codUrl);
        content.SetShareType((int)cn.sharesdk.unity3d.ContentType.Image);
        isTouchBtn = true;
        ssdk.ShareContent(cn.sharesdk.unity3d.PlatformType.WeChat, content);
        

    }
    private void OnQQZoneShare(GameObject obj)
    {
        isTouchBtn = true;
        cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
        content.SetImageUrl(GameManager.instrance.codUrl);
        content.SetShareType((int)cn.sharesdk.unity3d.ContentType.Image);
        ssdk.ShareContent(cn.sharesdk.unity3d.PlatformType.QZone, content);
    }
    private void OnWeChatMomentsShare(GameObject obj)
    {
        cn.sharesdk.unity3d.ShareContent content = new cn.sharesdk.unity3d.ShareContent();
        content.SetImageUrl(GameManager.instrance.codUrl);
        content.SetShareType((int)cn.sharesdk.unity3d.ContentType.Image);
        isTouchBtn = true;
        ssdk.ShareContent(cn.sharesdk.unity3d.PlatformType.WeChatMoments, content);
    }

    void OnApplicationFocus(bool focusStatus)
    {
        // Clearing the flag before starting SetNum means one button press leads to at most one
        // ShareSuccess.
        if (focusStatus && isTouchBtn)
        {
            isTouchBtn = false;
            StartCoroutine("SetNum");
        }
    }

    IEnumerator SetNum()
    {
        yield return new WaitForSeconds(1f);
        ShareSuccess();
    }

    private void ShareSuccess()
    {
        print( "分享成功");
        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2195));  
        // The fly text appears on every share. For example, with a maximum of 3 and 2 claims used,
        // the next share requests the award and shows "0/3". Any share after that only hides the
        // city's share red point.
        if (GameManager.instrance.codeAwardNum < m_maxLiftNum)
        {
            TcpSend.RequestAwerdMsg();
            GameManager.instrance.codeAwardNum++;
            print("领取次数：= " + GameManager.instrance.codeAwardNum);
            m_liftTime.text = (m_maxLiftNum - GameManager.instrance.codeAwardNum) + "/" + m_maxLiftNum;
        }
        else
        {
            CityView.instance.m_shareRedPoint.SetActive(false); 
        }
    }
    private bool isTouchBtn;
}
