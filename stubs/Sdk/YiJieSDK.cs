// Stand-in for the channel SDK the code calls as YiJieSDK: no account service, and a charge never pays.
public class YiJieSDK
{
    public static YiJieSDK instance = new YiJieSDK();

    public User user = new User();

    public class User
    {
        public string getChannelId()
        {
            return string.Empty;
        }
    }

    public void SubmitRoleData(string dataType)
    {
    }

    /// <summary>No account service here: nothing signs in.</summary>
    public void YiLogin()
    {
    }

    /// <summary>Charges nothing and reports nothing.</summary>
    public void ChargeData(string goodsID, string goodsName, double amount, int count,
        double price, string quantifier, string goodsDesc)
    {
    }
}
