using UnityEngine;
using Xunit;

public class ItemTests : GameTest
{
	void Open(int id, params int[] items)
	{
		PlayerPrefsX.SetIntArray("PlayerPrefsConsumeItems", items);
		PlayerPrefs.Save();
		StartGame();
		Tap("Select", "Select" + id, "Item");
	}

	static int Owned(int item)
	{
		return PlayerPrefsX.GetIntArray("PlayerPrefsConsumeItems", 0, 6)[item];
	}

	[Fact]
	public void GiftsRaiseLPByHowMuchSheLikesThem()
	{
		SavedWithGirlfriend(0);
		Open(0, 1, 0, 1, 0, 0, 0);
		Assert.Equal("所持数 0コ", Text("ItemCount1"));
		Assert.False(GameObject.Find("Item1").GetComponent<UIButton>().isEnabled);
		Assert.Equal("所持数 1コ", Text("ItemCount0"));
		Tap("Item0");
		Assert.Equal("クッキー", Text("ItemName"));
		Tap("GiftOK");
		Assert.Equal(2f * 1.5f / 20f, gm.getSelectCharaLPPercent(), 4);
		Assert.Equal(0, Owned(0));
		Assert.Equal("うれしい！大好き！", Text("BalloonText"));
		Tap("BalloonClose");
		Assert.Equal(0.15f, GameObject.Find("LPGauge").GetComponent<UISprite>().fillAmount, 4);
		Tap("Item", "Item2", "GiftOK");
		Assert.Equal(0.15f + 6f * 0.5f / 20f, PlayerPrefsX.GetFloatArray("PlayerPrefsCharaLP1", 0f, 11)[0], 4);
		Assert.Equal("うーん、これはちょっと…", Text("BalloonText"));
	}

	void Refused(int id, string text)
	{
		Open(id, 0, 0, 0, 0, 0, 1);
		Tap("Item5");
		Assert.Equal(text, Text("FailedText"));
		Assert.False(Active("Close"));
		Tap("ItemBack");
		Assert.True(Active("Item5") && Active("Close"));
		Assert.Equal(1, gm.consumeItems[5]);
	}

	[Fact]
	public void TheTicketIsRefusedAtTheLastStageForEveAndBelowFullLP()
	{
		SavedWithGirlfriend(0, 1, 1, 0.5f);
		Refused(0, "好感度が100%の状態\nでないと使用できません！");
		SavedWithGirlfriend(0, 3, 10, 1f);
		Refused(0, "すでに最終進化しているため\n使用できません！");
		SavedWithGirlfriend(0);
		PlayerPrefsX.SetIntArray("PlayerPrefsCharaStage", new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2 });
		Refused(10, "すでに最終進化しているため\n使用できません！");
		Assert.Equal(2, gm.charaStageArray[10]);
	}

	[Fact]
	public void TheTicketAtFullLPEvolvesHer()
	{
		SavedWithGirlfriend(0, 1, 1, 1f);
		Open(0, 0, 0, 0, 0, 0, 1);
		Tap("Item5", "GiftOK");
		Assert.Equal(2, PlayerPrefsX.GetIntArray("PlayerPrefsCharaStage", 0, 11)[0]);
		Assert.Equal(2, PlayerPrefsX.GetIntArray("PlayerPrefsAnLockStory", -1, 11)[0]);
		Assert.Equal(0, Owned(5));
		Assert.Equal("story", host.ScreenName);
		Assert.Equal("ハルカのストーリー3", Text("TalkText"));
		Tap("Select");
		Assert.Equal("icon_0_2", GameObject.Find("Select0").GetComponent<UISprite>().spriteName);
		Tap("Home");
		Assert.Equal("home_0_2", GameObject.Find("Kanojo0").GetComponent<UISprite>().spriteName);
		SavedWithGirlfriend(0, 1, 1, 1f);
		PlayerPrefsX.SetFloatArray("PlayerPrefsCharaLP1", new[] { 1f, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1f });
		Open(10, 0, 0, 0, 0, 0, 1);
		Tap("Item5", "GiftOK");
		Assert.Equal(2, gm.charaStageArray[10]);
		Assert.Equal("detail", host.ScreenName);
		Assert.True(Active("EveFrame"));
		Assert.Equal("home_10_2", gm.homeManager.eve.GetComponent<UISprite>().spriteName);
	}
}
