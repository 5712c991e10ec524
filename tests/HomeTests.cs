using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
	UISprite[] Hearts(int i)
	{
		return Field<UISprite[]>(gm.hartManager[i], "harts");
	}

	static float Bg()
	{
		return GameObject.Find("Background").transform.localPosition.x;
	}

	[Fact]
	public void HeartTapPaysHartPointAndHeartsFillUp()
	{
		Saved(100);
		StartGame();
		host.Wait(6.1f);
		Assert.Single(Hearts(0), h => h.gameObject.activeSelf);
		Tap("Heart");
		Assert.Equal("102", Text("BP"));
		Assert.DoesNotContain(Hearts(0), h => h.gameObject.activeSelf);
		GameObject effect = Field<GameObject[]>(gm.hartEffectPool, "pool")[0];
		Assert.False(effect.activeSelf);
		Assert.Equal(gm.hartTarget.position, effect.transform.position);
		host.Wait(60f);
		Assert.All(Hearts(1), h => Assert.True(h.gameObject.activeSelf));
	}

	[Fact]
	public void BottiPlusDoublesTheRankedHartPointWithItsLook()
	{
		Saved(0);
		PlayerPrefs.SetInt("PlayerPrefsEveRank", 1);
		PlayerPrefs.SetInt("PlayerPrefsBottiPlus", 1);
		PlayerPrefs.Save();
		StartGame();
		host.Wait(6.1f);
		Tap("Heart");
		Assert.Equal(6, gm.currency_free);
		Assert.All(Hearts(2), h => Assert.Equal("hart_2", h.spriteName));
	}

	[Fact]
	public void FigureTapShowsHerLineAndHerTapRestoresHome()
	{
		SavedWithGirlfriend(100, 2);
		StartGame();
		Assert.Equal("home_0_2", GameObject.Find("Kanojo0").GetComponent<UISprite>().spriteName);
		Tap("Kanojo0");
		Assert.StartsWith("ハルカ「", Text("HomeBalloonText"));
		Assert.NotNull(GameObject.Find("Chara0_2").GetComponent<Animator>().lastTrigger);
		Assert.False(Active("HomeUI") || Active("Menu") || Active("Kanojo0"));
		Tap("HomeKanojo");
		Assert.True(Active("HomeUI") && Active("Menu") && Active("Kanojo0"));
		Assert.False(Active("HomeBalloon") || Active("HomeKanojo"));
		Assert.Equal(100, gm.currency_free);
	}

	[Fact]
	public void BalloonPays20BPOnce()
	{
		SavedWithGirlfriend(100);
		StartGame();
		host.Wait(60.1f);
		Assert.True(Active("Balloon"));
		Tap("Kanojo0");
		Assert.Equal("おかえり！", Text("HomeBalloonText"));
		Tap("HomeKanojo", "Kanojo0", "HomeKanojo");
		Assert.Equal(120, gm.currency_free);
	}

	[Fact]
	public void PageButtonsScrollTheBackgroundWithinItsPages()
	{
		Saved(0);
		StartGame();
		Tap("LeftButton");
		Assert.Equal(0f, Bg());
		Tap("RightButton", "RightButton", "RightButton");
		Assert.Equal(-1280f, Bg());
		Tap("LeftButton");
		Assert.Equal(-640f, Bg());
	}
}
