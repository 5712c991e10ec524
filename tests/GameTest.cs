using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/* Each test plays the game from the example's scene, with its own save folder. */
public abstract class GameTest : IDisposable
{
	protected readonly string Save = Path.Combine(Path.GetTempPath(), "kanojo-test-" + Guid.NewGuid().ToString("N"));
	protected Host host;
	protected GameManager gm => host.Game;

	/* a save past the tutorial with this BP; more is written by the test before Start() */
	protected void Saved(int bp)
	{
		Engine.Reset();
		Application.persistentDataPath = Save;
		PlayerPrefs.SetInt("PlayerPrefsTutorial", 1);
		PlayerPrefs.SetInt("PlayerPrefsCurrency_free", bp);
		PlayerPrefs.SetInt("PlayerPrefsInitCreate", 0);
		PlayerPrefs.SetInt("PlayerPrefsInitShop", 0);
		PlayerPrefs.Save();
	}

	/* a save with girlfriend 0 created at this stage (1-3), her stories up to `story` unlocked */
	protected void SavedWithGirlfriend(int bp, int stage = 1, int story = 0, float lp = 0f)
	{
		Saved(bp);
		PlayerPrefs.SetInt("PlayerPrefsCreateCount", 1);
		PlayerPrefsX.SetIntArray("PlayerPrefsCreateID", new[] { 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, 10 });
		PlayerPrefsX.SetIntArray("PlayerPrefsCreateNum", new[] { 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, 10 });
		PlayerPrefsX.SetIntArray("PlayerPrefsCharaStage", new[] { stage, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1 });
		PlayerPrefsX.SetIntArray("PlayerPrefsAnLockStory", new[] { story, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
		float[] lps = new float[11];
		lps[0] = lp;
		PlayerPrefsX.SetFloatArray("PlayerPrefsCharaLP" + stage, lps);
		PlayerPrefs.Save();
	}

	protected Host Start()
	{
		return host = new Host(Save);
	}

	/* the title's tap: into the home screen */
	protected Host StartGame()
	{
		Start();
		Assert.True(host.Tap("Title"));
		return host;
	}

	protected Host Restart()
	{
		host.Quit();
		return Start();
	}

	protected void Tap(params string[] names)
	{
		foreach (string name in names) {
			Assert.True(host.Tap(name), "no active button " + name);
		}
	}

	protected static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	protected static T Field<T>(object target, string name)
	{
		return (T)Scene.Field(target, name).GetValue(target);
	}

	public void Dispose()
	{
		Engine.Reset();
		Application.platform = RuntimePlatform.Android;
		if (Directory.Exists(Save)) {
			Directory.Delete(Save, true);
		}
	}
}
