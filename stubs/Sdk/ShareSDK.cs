// Stand-in for the share SDK the code calls as `cn.sharesdk.unity3d`: a share goes nowhere, but the app leaves for the
// share app and comes back, as it would (the engine's OnApplicationFocus false, then true).
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public class ShareSDK : MonoBehaviour
    {
        public void ShareContent(PlatformType platform, ShareContent content)
        {
            Host.ApplicationFocus(false);
            Host.ApplicationFocus(true);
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
