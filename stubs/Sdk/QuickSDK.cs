// Stand-in for the sign-in and billing SDK the code calls as `quicksdk`: no account service, and a payment always answers unpaid.
using UnityEngine;

namespace quicksdk
{
    public class QuickSDK
    {
        /// <summary>What pay() reports to the listener.</summary>
        public enum PayAnswer { Failed, Cancel, Success }

        /// <summary>Test hook: only a test's own call sets it; nothing in a start or a setting does.</summary>
        public static PayAnswer TestPayAnswer = PayAnswer.Failed;

        static readonly QuickSDK instance = new QuickSDK();
        QuickSDKListener listener;

        public static QuickSDK getInstance()
        {
            return instance;
        }

        public void setListener(QuickSDKListener listener)
        {
            this.listener = listener;
        }

        public int channelType()
        {
            return 0;
        }

        public string channelName()
        {
            return string.Empty;
        }

        public bool isChannelHasExitDialog()
        {
            return false;
        }

        /// <summary>No account service here: the sign-in fails.</summary>
        public void login()
        {
            // The failure reaches the listener inside this call, before login returns, while the
            // SDK answers only after the player has gone through the channel's own sign-in.
            if (listener != null)
                listener.onLoginFailed(new ErrorMsg());
        }

        public void logout()
        {
            if (listener != null)
                listener.onLogoutSuccess();
        }

        public void exit()
        {
            if (listener != null)
                listener.onExitSuccess();
        }

        public void exitGame()
        {
            Application.Quit();
        }

        /// <summary>
        /// Empty, as are enterGame and updateRole, so no role data goes anywhere, while the SDK
        /// passes it on to the channel.
        /// </summary>
        public void createRole(GameRoleInfo gameRoleInfo)
        {
        }

        public void enterGame(GameRoleInfo gameRoleInfo)
        {
        }

        public void updateRole(GameRoleInfo gameRoleInfo)
        {
        }

        /// <summary>Charges nothing: reports failed to the listener unless a test set TestPayAnswer.</summary>
        public void pay(OrderInfo orderInfo, GameRoleInfo gameRoleInfo)
        {
            if (listener == null)
                return;
            // The answer reaches the listener inside this call and carries an empty PayResult,
            // while the SDK answers only after its own payment flow has ended.
            switch (TestPayAnswer)
            {
                case PayAnswer.Success:
                    listener.onPaySuccess(new PayResult());
                    break;
                case PayAnswer.Cancel:
                    listener.onPayCancel(new PayResult());
                    break;
                default:
                    listener.onPayFailed(new PayResult());
                    break;
            }
        }
    }

    public abstract class QuickSDKListener : MonoBehaviour
    {
        public abstract void onInitSuccess();
        public abstract void onInitFailed(ErrorMsg errMsg);
        public abstract void onLoginSuccess(UserInfo userInfo);
        public abstract void onLoginFailed(ErrorMsg errMsg);
        public abstract void onSwitchAccountSuccess(UserInfo userInfo);
        public abstract void onLogoutSuccess();
        public abstract void onPaySuccess(PayResult payResult);
        public abstract void onPayCancel(PayResult payResult);
        public abstract void onPayFailed(PayResult payResult);
        public abstract void onExitSuccess();
        public abstract void onShareSuccess();
        public abstract void onShareCancel();
        public abstract void onShareFiled(ErrorMsg errMsg);
    }

    public class UserInfo
    {
        public string uid;
        public string userName;
        public string token;
    }

    public class ErrorMsg
    {
    }

    public class PayResult
    {
    }

    public class OrderInfo
    {
        public string goodsID;
        public string goodsName;
        public double amount;
        public int count;
        public string cpOrderID;
        public string extrasParams;
        public double price;
        public string quantifier;
        public string goodsDesc;
    }

    public class GameRoleInfo
    {
        public string gameRoleBalance;
        public string gameRoleID;
        public string gameRoleLevel;
        public string gameRoleName;
        public string partyName;
        public string serverID;
        public string serverName;
        public string vipLevel;
        public string roleCreateTime;
        public string gameRoleGender;
        public string gameRolePower;
        public string partyId;
        public string professionId;
        public string profession;
        public string partyRoleId;
        public string partyRoleName;
        public string friendlist;
    }
}
