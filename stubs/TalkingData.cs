// Stand-in for the TalkingData analytics SDK, not the service: each call logs its event and values.
using System;
using UnityEngine;

public enum AccountType
{
	ND91
}

public enum Gender
{
	MALE
}

public static class TalkingDataGA
{
	public static void OnStart(string appId, string channelId)
	{
		Log("OnStart", appId, channelId);
	}

	public static string GetDeviceId()
	{
		// Returns the machine's name, unlike TalkingData, whose GetDeviceId gives the SDK's own
		// device identifier.
		return Environment.MachineName;
	}

	public static void OnEnd()
	{
		Log("OnEnd");
	}

	internal static void Log(string eventName, params object[] values)
	{
		Debug.Log("TalkingData " + eventName + " " + string.Join(", ", values));
	}
}

public class TDGAAccount
{
	public static TDGAAccount SetAccount(string accountId)
	{
		TalkingDataGA.Log("SetAccount", accountId);
		return new TDGAAccount();
	}

	public void SetAccountType(AccountType type)
	{
		TalkingDataGA.Log("SetAccountType", type);
	}

	public void SetAccountName(string accountName)
	{
		TalkingDataGA.Log("SetAccountName", accountName);
	}

	public void SetLevel(int level)
	{
		TalkingDataGA.Log("SetLevel", level);
	}

	public void SetGender(Gender gender)
	{
		TalkingDataGA.Log("SetGender", gender);
	}

	public void SetAge(int age)
	{
		TalkingDataGA.Log("SetAge", age);
	}

	public void SetGameServer(string gameServer)
	{
		TalkingDataGA.Log("SetGameServer", gameServer);
	}
}

public static class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		TalkingDataGA.Log("OnChargeRequest", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
	}

	public static void OnChargeSuccess(string orderId)
	{
		TalkingDataGA.Log("OnChargeSuccess", orderId);
	}

	public static void OnReward(double virtualCurrencyAmount, string reason)
	{
		TalkingDataGA.Log("OnReward", virtualCurrencyAmount, reason);
	}
}

public static class TDGAItem
{
	public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
	{
		TalkingDataGA.Log("OnPurchase", item, itemNumber, priceInVirtualCurrency);
	}

	public static void OnUse(string item, int itemNumber)
	{
		TalkingDataGA.Log("OnUse", item, itemNumber);
	}
}

public static class TDGAMission
{
	public static void OnBegin(string missionId)
	{
		TalkingDataGA.Log("OnBegin", missionId);
	}

	public static void OnCompleted(string missionId)
	{
		TalkingDataGA.Log("OnCompleted", missionId);
	}

	public static void OnFailed(string missionId, string cause)
	{
		TalkingDataGA.Log("OnFailed", missionId, cause);
	}
}
