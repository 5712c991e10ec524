// Stand-in for the Google Analytics plug-in: event hits are recorded in a list instead of being sent.
using System.Collections.Generic;

public enum GoogleAnalyticsHitType { EVENT }

public class GoogleAnalytics {
	public static GoogleAnalytics Client { get; } = new GoogleAnalytics();
	public List<string> sent = new List<string>();
	string category, action, label;
	public void CreateHit(GoogleAnalyticsHitType type) => category = action = label = "";
	public void SetEventCategory(string value) => category = value;
	public void SetEventAction(string value) => action = value;
	public void SetEventLabel(string value) => label = value;
	public void Send() => sent.Add(category + "/" + action + "/" + label);
}
