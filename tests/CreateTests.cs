using UnityEngine;
using Xunit;

public class CreateTests : GameTest
{
	void Choose(int w1, int w2, int w3)
	{
		Tap("Create", "Box1", "Word" + w1, "Box2", "Word" + w2, "Box3", "Word" + w3, "OK", "CreateOK");
	}

	static float Scale(string name)
	{
		return GameObject.Find(name).transform.localScale.x;
	}

	[Fact]
	public void RightWordsCreateHerAndHideTheFirstWord()
	{
		Saved(100);
		PlayerPrefs.SetInt("PlayerPrefsInitCreate", 1);
		PlayerPrefs.Save();
		StartGame();
		Tap("Create");
		Assert.Equal("dInit", host.DialogName);
		Assert.Equal("BP 20消費", Text("Value"));
		Tap("Close", "Box1", "Word13", "Box2", "Word0", "OK");
		Assert.Equal("none", host.DialogName);
		Assert.Equal(1f, GameObject.Find("Box1").GetComponent<UILabel>().alpha);
		Assert.False(Active("Words1"));
		Tap("Box3");
		Assert.Equal(1.25f, Scale("Word5"));
		Assert.Equal(0.75f, Scale("Word12"));
		Tap("Word5", "OK");
		Assert.Equal("幼なじみ ＋ 元気な ＋ 歌う", Text("SelectWords"));
		Tap("CreateOK");
		Assert.Equal(80, gm.currency_free);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerPrefsCreateCount"));
		Assert.Equal(0, PlayerPrefsX.GetIntArray("PlayerPrefsCreateID", -1, 11)[0]);
		Assert.Equal(1, PlayerPrefsX.GetIntArray("PlayerPrefsCharaStage", 0, 11)[0]);
		Assert.Equal(0, PlayerPrefsX.GetIntArray("PlayerPrefsAnLockStory", -1, 11)[0]);
		Assert.Equal("story", host.ScreenName);
		Assert.Equal("ハルカのストーリー1", Text("TalkText"));
		Tap("Talk", "Talk", "Talk");
		Assert.True(Active("Story0_0"));
		Tap("Select");
		Assert.True(GameObject.Find("Select0").GetComponent<UIButton>().isEnabled);
		Tap("Home");
		Assert.True(Active("Kanojo0"));
		Restart();
		Tap("Title", "Create", "Box1");
		Assert.False(Active("Word13"));
		Assert.True(Active("Word14"));
	}

	[Fact]
	public void WrongWordsRaiseEveAndGiveTheHintAtTheThirdFailure()
	{
		Saved(100);
		PlayerPrefs.SetFloat("PlayerPrefsEvePoint", 0.9f);
		PlayerPrefs.Save();
		StartGame();
		for (int i = 1; i <= 3; ++i) {
			Choose(13, 1, 5);
			Assert.Equal("detail", host.ScreenName);
			Assert.Equal("dCreateFailedEffect", host.DialogName);
			Assert.Equal("se_bad", Field<AudioSource>(gm, "audioSE").lastOneShot.name);
			Tap("FailedEffect", "FailedOK");
			Assert.Equal(i < 3 ? "none" : "dCreateHint", host.DialogName);
			Assert.Equal(new[] { 0.95f, 0f, 0f }[i - 1], gm.getEP(), 3);
			if (i < 3) {
				Tap("DetailBack");
			}
		}
		Assert.Equal("ヒント：幼なじみには「元気な」と「歌う」が似合うかも…", Text("HintText"));
		Assert.Equal(40, gm.currency_free);
		Assert.Equal(1, gm.getEveRank());
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerPrefsCreateCount"));
	}

	[Fact]
	public void TooLittleBPCreatesNothing()
	{
		Saved(19);
		StartGame();
		Choose(13, 0, 5);
		Assert.Equal("dBuyFailed", host.DialogName);
		Assert.Equal("19", Text("BP"));
		Assert.Equal("create", host.ScreenName);
		Assert.Equal(0, gm.createCount);
	}
}
