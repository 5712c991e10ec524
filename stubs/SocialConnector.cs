// Stand-in for the SocialConnector sharing plug-in: posts are printed and remembered.
using System;

public static class SocialConnector {
	public enum ServiceType { Twitter }
	public static string lastText, lastImagePath;
	public static void PostMessage(ServiceType type, string text, string url, string imagePath) {
		lastText = text;
		lastImagePath = imagePath;
		Console.Out.WriteLine("[" + type + "] " + text + " " + url + " " + imagePath);
	}
}
