// Stand-in for the game-analytics SDK the code calls as TalkingDataGA and TDGA*: it records nothing.
using System;
using System.Collections.Generic;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
    }

    public static void OnEnd()
    {
    }

    public static void OnEvent(string eventId, Dictionary<string, object> eventData)
    {
    }
}

public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId)
    {
        // Each call returns a new object that holds nothing, so the server, name, type and level
        // set on it are dropped; the real SDK passes these account details on to its analytics
        // service.
        return new TDGAAccount();
    }

    public void SetGameServer(string gameServer)
    {
    }

    public void SetAccountName(string accountName)
    {
    }

    /// <summary>The account type enum is the caller's own, so any enum is taken.</summary>
    public void SetAccountType(Enum accountType)
    {
    }

    public void SetLevel(int level)
    {
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType,
        double virtualCurrencyAmount, string paymentType)
    {
    }

    public static void OnChargeSuccess(string orderId)
    {
    }

    public static void OnReward(double virtualCurrencyAmount, string reason)
    {
    }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
    }

    public static void OnUse(string item, int itemNumber)
    {
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId)
    {
    }

    public static void OnCompleted(string missionId)
    {
    }

    public static void OnFailed(string missionId, string cause)
    {
    }
}
