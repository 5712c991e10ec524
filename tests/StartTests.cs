using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FreshStartShowsTheOpening()
	{
		Start();
		Assert.True(Active("Pages"));
		Assert.Equal("ぼっちの僕は、理想のカノジョを想像した。", Text("PageText"));
		Assert.Equal(GameManager.PlayAudio.bgmOP, gm.playAudio);
		Assert.False(Active("Title"));
	}

	[Fact]
	public void SavedStartTapsTheTitleIntoHomeWithTheSavedBP()
	{
		Saved(1234);
		Start();
		Assert.True(Active("Title"));
		Tap("Title");
		Assert.Equal("home", host.ScreenName);
		Assert.Equal("1,234", Text("BP"));
		Assert.True(Active("Menu") && Active("HomeUI") && Active("Eve"));
		Assert.True(gm.IsInvoking("addStroke"));
	}
}
