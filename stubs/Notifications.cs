// Stand-in for the Ultimate Mobile local-notification plug-in: notifications are only listed and printed.
using System;
using System.Collections.Generic;

public class SA_Singleton<T> where T : class, new() {
	static T instance;
	public static T Instance => instance ??= new T();
}

public class UM_NotificationController : SA_Singleton<UM_NotificationController> {
	public List<string> scheduled = new List<string>();
	int nextId;
	public int ScheduleLocalNotification(string title, string message, int seconds) {
		scheduled.Add(title + ": " + message);
		Console.Out.WriteLine("[Notification] in " + seconds + "s: " + title + ": " + message);
		return ++nextId;
	}
	public void CancelAllLocalNotifications() => scheduled.Clear();
}
