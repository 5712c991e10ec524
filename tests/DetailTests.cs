using UnityEngine;
using Xunit;

public class DetailTests : GameTest
{
	static float SavedLP(int stage)
	{
		return PlayerPrefsX.GetFloatArray("PlayerPrefsCharaLP" + stage, 0f, 11)[0];
	}

	[Fact]
	public void StrokingRaisesLPUsesTheGaugeAndSavesLP()
	{
		SavedWithGirlfriend(0, lp: 0.1f);
		StartGame();
		Tap("Select");
		Assert.Equal("icon_0_1", GameObject.Find("Select0").GetComponent<UISprite>().spriteName);
		Assert.False(GameObject.Find("Select1").GetComponent<UIButton>().isEnabled);
		Tap("Select0");
		Assert.Equal("detail", host.ScreenName);
		Assert.Equal("num_1", GameObject.Find("Percent1").GetComponent<UISprite>().spriteName);
		Assert.True(host.Drag("Detail", 2f));
		Assert.Equal(0.2f, gm.getSelectCharaLPPercent(), 2);
		Assert.Equal(0.2f, SavedLP(1), 2);
		Assert.Equal(28f, gm.strokePoint, 0);
		Assert.Equal("num_2", GameObject.Find("Percent1").GetComponent<UISprite>().spriteName);
		Assert.Equal(0, gm.anLockStoryArray[0]);
		Assert.False(Active("Finger"));
		Tap("DetailBack");
		Assert.Equal("select", host.ScreenName);
	}

	[Fact]
	public void CrossingAThresholdUnlocksTheNextStory()
	{
		SavedWithGirlfriend(0, 2, 2, 0.25f);
		StartGame();
		Tap("Select", "Select0");
		Assert.Equal(2, gm.anLockStoryArray[0]);
		Assert.True(host.Drag("Detail", 3f));
		Assert.Equal(3, PlayerPrefsX.GetIntArray("PlayerPrefsAnLockStory", -1, 11)[0]);
		Assert.Equal("story", host.ScreenName);
		Assert.Equal("ハルカのストーリー4", Text("TalkText"));
		Assert.True(SavedLP(2) > 0.3f);
	}

	[Fact]
	public void AnEmptyGaugeStopsTheStrokeUntilItRefills()
	{
		SavedWithGirlfriend(0);
		PlayerPrefs.SetFloat("PlayerPrefsStrokePoint", 0.51f);
		PlayerPrefs.Save();
		StartGame();
		Tap("Select", "Select0");
		float before = gm.strokePoint;
		for (int i = 0; i < 70 && gm.strokePoint == before; ++i) {
			host.Wait(0.1f);
		}
		Assert.Equal(before + 1f, gm.strokePoint);
		before = gm.strokePoint;
		Assert.True(host.Drag("Detail", 3f));
		Assert.Equal(0f, gm.strokePoint);
		Assert.Equal(0f, GameObject.Find("StrokeGauge").GetComponent<UISprite>().fillAmount);
		Assert.False(Active("Finger"));
		Assert.Equal(before / 20f, SavedLP(1), 0.0005f);
		float lp = gm.getSelectCharaLPPercent();
		Assert.True(host.Drag("Detail", 1f));
		Assert.Equal(lp, gm.getSelectCharaLPPercent());
	}
}
