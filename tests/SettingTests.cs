using System.IO;
using System.Linq;
using NendUnityPlugin.AD;
using UnityEngine;
using Xunit;

public class SettingTests : GameTest
{
	void SleepWithEmptyGauge(float seconds)
	{
		Saved(0);
		PlayerPrefs.SetInt("PlayerPrefsAdsTime", 50);
		PlayerPrefs.SetFloat("PlayerPrefsStrokePoint", 0f);
		PlayerPrefs.Save();
		StartGame();
		host.Sleep(seconds);
	}

	static int Hearts() => Engine.Objects.Count(o => o.name == "Heart" && o.activeInHierarchy);

	bool AdReady() => Field<GameObject>(gm.shopManager, "adsBtn").activeSelf;

	[Fact]
	public void SettingsSurviveARestart()
	{
		Saved(0);
		StartGame();
		host.Pause();
		Assert.Single(UM_NotificationController.Instance.scheduled);
		host.Resume();
		Assert.Empty(UM_NotificationController.Instance.scheduled);
		Tap("Setting");
		Assert.Equal("setting", host.ScreenName);
		Assert.False(Active("Menu"));
		Tap("BGM", "SE", "PUSH");
		Assert.True(Field<AudioSource>(gm, "audioBGM").mute && Field<AudioSource>(gm, "audioSE").mute);
		Tap("SettingBack");
		Assert.True(host.ScreenName == "home" && Active("Menu"));
		Restart();
		Assert.False(gm.bgmFlag || gm.seFlag || gm.pushFlag);
		Assert.True(Field<AudioSource>(gm, "audioBGM").mute && Field<AudioSource>(gm, "audioSE").mute);
		Assert.Equal(0f, NGUITools.soundVolume);
		Tap("Title");
		host.Pause();
		Assert.NotEqual("", PlayerPrefs.GetString("PrefsTimeStamp"));
		Assert.Empty(UM_NotificationController.Instance.scheduled);
	}

	[Fact]
	public void SettingPagesShowHowToCreditAndStore()
	{
		Saved(0);
		StartGame();
		Tap("Setting", "HowTo", "HowToLeft");
		Assert.Equal("ハートをタップしてBPを集めよう", Text("HowToText"));
		Tap("HowToRight", "HowToRight", "HowToRight");
		Assert.Equal("なでなでやアイテムで好感度を上げて進化させよう", Text("HowToText"));
		Assert.Equal("howtoplay_2", GameObject.Find("HowToImage").GetComponent<UISprite>().spriteName);
		Tap("HowToLeft");
		Assert.Equal("言葉を3つ選んでカノジョを創造しよう", Text("HowToText"));
		Tap("Close", "Credit");
		Assert.True(Active("CreditText"));
		Tap("Close", "Review");
		Assert.Equal("https://play.example/store/apps/details?id=kanojo", Application.lastURL);
	}

	[Fact]
	public void IPhoneUsesItsAdsIdAndStorePage()
	{
		Saved(0);
		Application.platform = RuntimePlatform.IPhonePlayer;
		StartGame();
		Assert.Equal("1000002", UnityEngine.Advertisements.Advertisement.gameId);
		Tap("Setting", "Review");
		Assert.Equal("https://apps.example/app/kanojo", Application.lastURL);
	}

	[Fact]
	public void ResumeAfterAMinuteRefillsStrokeAndHearts()
	{
		SleepWithEmptyGauge(61);
		Assert.Equal(30f, gm.strokePoint);
		Assert.Equal(1f, Field<UISprite>(gm, "strokeGauge").fillAmount);
		Assert.Equal(15, Hearts());
		Assert.True(AdReady());
		host.Quit();
		Assert.Equal(30f, PlayerPrefs.GetFloat("PlayerPrefsStrokePoint"));
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerPrefsAdsTime", -1));
	}

	[Fact]
	public void ShortSleepGivesBackAPointEachSixSeconds()
	{
		SleepWithEmptyGauge(30);
		Assert.Equal(5f, gm.strokePoint);
		Assert.Equal(12, Hearts());
		Assert.False(AdReady());
		Assert.Equal(5f / 30f, Field<UISprite>(gm, "strokeGauge").fillAmount);
	}

	[Fact]
	public void TweetPostsHerImageAndText()
	{
		SavedWithGirlfriend(0, 2, 2);
		StartGame();
		Tap("Select", "Select0", "Tweet");
		string path = Save + "/share0_1.jpg";
		Assert.True(File.Exists(path));
		Assert.Equal(path, SocialConnector.lastImagePath);
		Assert.StartsWith("新しいカノジョができました！", SocialConnector.lastText);
		Tap("LINE");
		Assert.StartsWith("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL("新しいカノジョができました！\n"), Application.lastURL);
	}

	[Fact]
	public void BannerShowsOnHomeAndNeverOnceAdsAreDeleted()
	{
		Saved(0);
		StartGame();
		NendAdBanner banner = Field<NendAdBanner>(gm, "banner");
		Assert.True(banner.shown);
		Tap("Story");
		Assert.False(banner.shown);
		Tap("Home");
		Assert.True(banner.shown);
		host.Quit();
		PlayerPrefs.SetInt("PlayerPrefsADelete", 1);
		PlayerPrefs.Save();
		StartGame();
		Tap("Story", "Home");
		Assert.False(Field<NendAdBanner>(gm, "banner").shown);
	}

	[Fact]
	public void CameraImagePassesThroughTheFilter()
	{
		Start();
		Assert.Equal(new Color(1f, 0.95f, 0.9f), GameObject.Find("MainCamera").GetComponent<Camera>().lastFrame.color);
	}
}
