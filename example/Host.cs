using System;
using System.Linq;
using System.Text;
using UnityEngine;

/* The host's part that Unity would do: loads the scene, runs the frames and acts as the player's finger. */
public class Host
{
	public const float Frame = 1f / 30f;
	public readonly GameObject Root;
	public readonly GameManager Game;

	public Host(string saveFolder)
	{
		Engine.Reset();
		Application.persistentDataPath = saveFolder;
		Root = Scene.Build();
		Game = Root.GetComponent<GameManager>();
		Engine.LoadScene(Root);
		Settle();
	}

	public void Wait(float seconds)
	{
		Engine.Run(seconds, Frame);
	}

	/* runs frames until no coroutine or tween is left running (10 s at most) */
	public void Settle()
	{
		Engine.Step(Frame);
		for (float t = 0; t < 10f && Engine.Busy; t += Frame) {
			Engine.Step(Frame);
		}
	}

	public bool Tap(string name)
	{
		GameObject black = GameObject.Find("Black");
		UIButton button = Engine.Objects.Where(o => o.name == name && Tappable(o, black))
			.Select(o => o.GetComponent<UIButton>()).FirstOrDefault(b => b != null);
		if (button == null) {
			return false;
		}
		Input.SetMouse(true, button.transform.position);
		Engine.Step(Frame);
		Input.SetMouse(false, button.transform.position);
		button.Tap();
		Settle();
		return true;
	}

	/* an open dialog's dark overlay takes the taps meant for what lies behind it */
	static bool Tappable(GameObject o, GameObject black)
	{
		if (!o.activeInHierarchy) {
			return false;
		}
		for (Transform t = o.transform; black != null && t != null; t = t.parent) {
			if (t == black.transform.parent) {
				return true;
			}
		}
		return black == null;
	}

	/* drags a finger on a collider: OnDragStart, OnDrag each frame with the mouse held, OnDragEnd */
	public bool Drag(string name, float seconds)
	{
		GameObject obj = Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<BoxCollider>() != null);
		if (obj == null || !obj.GetComponent<BoxCollider>().enabled) {
			return false;
		}
		obj.SendMessage("OnDragStart");
		for (float t = 0; t < seconds; t += Frame) {
			Input.SetMouse(true, new Vector3(t * 10f, 0));
			Engine.Step(Frame);
			obj.SendMessage("OnDrag");
		}
		Input.SetMouse(false, Vector3.zero);
		obj.SendMessage("OnDragEnd");
		Settle();
		return true;
	}

	public void Pause()
	{
		Engine.Pause(true);
	}

	public void Resume()
	{
		Engine.Pause(false);
		Settle();
	}

	/* the device sleeps: paused, the clock moves on that many seconds, resumed */
	public void Sleep(float seconds)
	{
		Pause();
		string stamp = PlayerPrefs.GetString("PrefsTimeStamp", string.Empty);
		if (stamp != string.Empty) {
			PlayerPrefs.SetString("PrefsTimeStamp", DateTime.Parse(stamp).AddSeconds(-seconds).ToString());
		}
		Resume();
	}

	public void Quit()
	{
		Engine.Quit();
	}

	public string ScreenName => Scene.Field(Game, "myScreen").GetValue(Game).ToString();
	public string DialogName => Scene.Field(Game.dialogManager, "dEnum").GetValue(Game.dialogManager).ToString();

	/* what the screen holds: the open screen and dialog, active labels, active buttons */
	public string Show()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine(string.Format("screen: {0}  dialog: {1}", ScreenName, DialogName));
		StringBuilder buttons = new StringBuilder("buttons:");
		GameObject black = GameObject.Find("Black");
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy)) {
			UILabel label = o.GetComponent<UILabel>();
			UIButton button = o.GetComponent<UIButton>();
			if (button != null && Tappable(o, black)) {
				buttons.Append(" " + o.name + (label != null && label.text != string.Empty ? "[" + label.text.Replace("\n", " ") + "]" : string.Empty)
					+ (o.transform.localScale.x > 1f ? "(big)" : string.Empty) + (button.isEnabled ? string.Empty : "(disabled)"));
			} else if (button == null && label != null && label.text != string.Empty) {
				s.AppendLine("  " + o.name + ": " + label.text.Replace("\n", "\n    "));
			} else if (o.name.EndsWith("Gauge")) {
				s.AppendLine("  " + o.name + ": " + (o.GetComponent<UISprite>().fillAmount * 100).ToString("F1") + "%");
			}
		}
		return s.Append(buttons).ToString();
	}
}
