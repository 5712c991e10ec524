using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
	[Fact]
	public void FirstReadingMarksTheStoryReadAndRaisesThePercent()
	{
		SavedWithGirlfriend(0);
		StartGame();
		Assert.True(Active("New"));
		Tap("Story");
		Assert.Equal("ハルカ", Text("Name0"));
		Assert.Equal("0.0%", Text("Percent"));
		Assert.True(Active("NewMark"));
		Tap("Story0_0");
		Assert.Equal("ハルカのストーリー1", Text("TalkText"));
		Tap("Talk", "Talk");
		Assert.Equal("ハルカ「また明日も会おうね」", Text("TalkText"));
		Tap("Talk");
		Assert.True(Active("List") && !Active("TalkWindow"));
		Assert.Equal("0.9%", Text("Percent"));
		Assert.False(Active("NewMark") || Active("New"));
		Restart();
		Tap("Title", "Story");
		Assert.Equal("0.9%", Text("Percent"));
		Assert.False(Active("NewMark") || Active("New"));
	}

	[Fact]
	public void AStoryWaitsUntilTheOneBeforeIsRead()
	{
		SavedWithGirlfriend(0, 2, 2);
		StartGame();
		Tap("Story", "Story0_1");
		Assert.Equal("dOrderRead", host.DialogName);
		Assert.False(Active("TalkWindow"));
		Tap("Close", "Story0_0", "Talk", "Talk", "Talk", "Story0_2");
		Assert.Equal("dOrderRead", host.DialogName);
		Tap("Close", "Story0_1");
		Assert.Equal("ハルカのストーリー2", Text("TalkText"));
	}

	[Fact]
	public void EveStoryUnlocksAtItsReadCount()
	{
		SavedWithGirlfriend(0, 3, 2);
		PlayerPrefsX.SetBoolArray("PlayerPrefsStoryRS0", new[] { true, true, false });
		PlayerPrefs.Save();
		StartGame();
		Tap("Story");
		Assert.False(Active("Story10_0"));
		Assert.Equal("？？？", Text("Name10"));
		Tap("Story0_2", "Talk", "Talk", "Talk");
		Assert.Equal("2.7%", Text("Percent"));
		Assert.True(Active("Story10_0") && Active("New"));
		Assert.False(Active("Story10_1"));
		Assert.Equal("イブ", Text("Name10"));
		Assert.Equal(0, PlayerPrefsX.GetIntArray("PlayerPrefsAnLockStory", -1, 11)[10]);
		Tap("Story10_0");
		Assert.Equal("イブのストーリー1", Text("TalkText"));
	}
}
