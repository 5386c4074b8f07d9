// Stand-in for the share SDK the code calls as `cn.sharesdk.unity3d`: a share goes nowhere.
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public class ShareSDK : MonoBehaviour
    {
        public void ShareContent(PlatformType platform, ShareContent content)
        {
        }
    }

    public class ShareContent
    {
        public void SetImageUrl(string imageUrl)
        {
        }

        public void SetShareType(int shareType)
        {
        }
    }

    public enum ContentType
    {
        Image
    }

    public enum PlatformType
    {
        QQ,
        QZone,
        WeChat,
        WeChatMoments
    }
}
