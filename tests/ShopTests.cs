using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	static bool Enabled(string name)
	{
		return GameObject.Find(name).GetComponent<UIButton>().isEnabled;
	}

	[Fact]
	public void BuyingSpendsBPAndAddsTheItems()
	{
		Saved(300);
		PlayerPrefs.SetInt("PlayerPrefsInitShop", 1);
		PlayerPrefs.Save();
		StartGame();
		Tap("Shop");
		Assert.Equal("dInit", host.DialogName);
		Tap("Close", "Buy0", "Plus", "Plus");
		Assert.Equal("3コ 30BP", Text("BuyCount"));
		Tap("BuyOK");
		Assert.Equal("dBuySuccess", host.DialogName);
		Assert.Equal("所持数 3コ", Text("HaveCount"));
		Assert.Equal("所持数 3コ", Text("Count0"));
		Assert.Equal("270", Text("BP"));
		Assert.Equal(3, PlayerPrefsX.GetIntArray("PlayerPrefsConsumeItems", 0, 6)[0]);
		Tap("Close", "Buy5");
		Assert.False(Enabled("Plus"));
		Tap("BuyOK", "Close", "Buy5");
		Assert.Equal("1コ 130BP", Text("BuyCount"));
		Tap("BuyOK", "Close", "Home", "Shop");
		Assert.Equal("none", host.DialogName);
		Assert.Equal(40, PlayerPrefs.GetInt("PlayerPrefsCurrency_free"));
		Assert.Equal(2, gm.consumeItems[5]);
	}

	[Fact]
	public void TooLittleBPBuysNothing()
	{
		Saved(49);
		StartGame();
		Tap("Shop", "Buy3", "BuyOK");
		Assert.Equal("dBuyFailed", host.DialogName);
		Assert.Equal(49, gm.currency_free);
		Assert.Equal("所持数 0コ", Text("Count3"));
		Assert.Equal(0, PlayerPrefsX.GetIntArray("PlayerPrefsConsumeItems", 0, 6)[3]);
	}

	[Fact]
	public void TheStoreGrantsNonConsumablesOnlyWhenPaid()
	{
		Saved(0);
		StartGame();
		Tap("Shop", "GaugeUP", "Set", "AdDelete");
		Assert.False(gm.gaugeUP || gm.strokeUP || gm.bottiPlus || gm.adDeleteFlag);
		Assert.True(Enabled("Set") && Enabled("AdDelete"));
		try {
			Store.AnswerPaidForTest(true);
			Tap("Set", "AdDelete");
		} finally {
			Store.AnswerPaidForTest(false);
		}
		Assert.True(gm.gaugeUP && gm.strokeUP && gm.bottiPlus && gm.adDeleteFlag);
		Assert.Equal(500, gm.currency_free);
		Restart();
		Tap("Title", "Shop");
		Assert.True(gm.gaugeUP && gm.strokeUP && gm.bottiPlus && gm.adDeleteFlag);
		foreach (string b in new[] { "GaugeUP", "StrokeUP", "BottiPlus", "AdDelete", "Set" }) {
			Assert.False(Enabled(b), b);
		}
		Assert.Equal(60f, Field<float>(gm, "maxStrokePoint"));
	}

	[Fact]
	public void AWatchedAdPays50BPAndWaitsAnHour()
	{
		Saved(100);
		StartGame();
		Tap("Shop", "WatchAd");
		Assert.Equal("5", Text("AdsCount"));
		host.Wait(5.1f);
		Assert.Equal("none", host.DialogName);
		Assert.Equal("150", Text("BP"));
		Assert.False(Active("WatchAd"));
		Assert.Equal(3600, PlayerPrefs.GetInt("PlayerPrefsAdsTime"));
		host.Sleep(3600);
		Tap("WatchAd", "AdsShow");
		Assert.Equal(200, gm.currency_free);
	}
}
