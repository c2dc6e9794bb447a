/*
 * These tests buy from the Store through OpenIAB, where MarkPaid lets a SKU's purchase succeed.
 * Each test checks the gold total or the ad flag saved in PlayerPrefs.
 */
using OnePF;
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
	[Fact]
	public void UnpaidPurchaseFailsAndCreditsNothing ()
	{
		Do ("call Store purchase2500CoinsMethod");
		Assert.Equal (0, PlayerPrefs.GetInt ("Total_Gold"));
	}

	[Fact]
	public void PaidCoinPackIsConsumedAndCreditedEachTime ()
	{
		// The coin pack is consumed, so it can be bought again: 5000, then 10000 in total.
		OpenIAB.MarkPaid ("sku_coins_5000");
		Do ("call Store purchase5000CoinsMethod");
		Assert.Equal (5000, PlayerPrefs.GetInt ("Total_Gold"));
		Do ("call Store purchase5000CoinsMethod");
		Assert.Equal (10000, PlayerPrefs.GetInt ("Total_Gold"));
	}

	[Fact]
	public void PaidRemoveAdsIsSavedAndStaysOwned ()
	{
		OpenIAB.MarkPaid ("sku_remove_ads");
		Do ("call Store removeAdsMethod");
		Assert.Equal (1, PlayerPrefs.GetInt ("removeAds"));
		// After the saved flag is cleared, a second call leaves it at 0 and grants no gold.
		PlayerPrefs.SetInt ("removeAds", 0);
		Do ("call Store removeAdsMethod");
		Assert.Equal ((0, 0), (PlayerPrefs.GetInt ("removeAds"), PlayerPrefs.GetInt ("Total_Gold")));
	}
}
