// Stand-ins for Stan's Assets Android Native device services (not Stan's code, no device): local
// notifications and share intents print a "[notification] ..." or "[share] ..." line; analytics and
// immersive mode do nothing a player sees.
using System;
using UnityEngine;

public class AndroidNotificationBuilder
{
	public readonly int id;
	public readonly string title;
	public readonly string message;
	public readonly int time;
	public string soundName;
	public string iconName;
	public bool vibration;

	public AndroidNotificationBuilder(int id_p, string title_p, string message_p, int time_p)
	{
		id = id_p;
		title = title_p;
		message = message_p;
		time = time_p;
	}

	public void SetSoundName(string soundName_p) { soundName = soundName_p; }
	public void SetIconName(string iconName_p) { iconName = iconName_p; }
	public void SetVibration(bool vibration_p) { vibration = vibration_p; }
}

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
	public void ScheduleLocalNotification(AndroidNotificationBuilder builder_p)
	{
		Console.WriteLine("[notification] in " + builder_p.time + " s: " + builder_p.title + " - " + builder_p.message);
	}

	public void CancelAllLocalNotifications()
	{
		Console.WriteLine("[notification] all cancelled");
	}
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption_p, string message_p, Texture2D texture_p, string packageNamePattern_p = "")
	{
		Console.WriteLine("[share] " + caption_p + ": " + message_p.Replace("\n", " ") + (texture_p == null ? string.Empty : " (picture " + texture_p.width + "x" + texture_p.height + ")") + (packageNamePattern_p == string.Empty ? string.Empty : " via " + packageNamePattern_p));
	}

	public static void StartShareIntent(string caption_p, string message_p, string packageNamePattern_p = "")
	{
		StartShareIntent(caption_p, message_p, null, packageNamePattern_p);
	}
}

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
	/// <summary>
	/// Each call drops its arguments, so no view or event is ever sent to Google Analytics as the
	/// real plugin would send it.
	/// </summary>
	public void StartTracking() { }
	public void SendView(string view_p) { }
	public void SendEvent(string category_p, string action_p, string label_p, long value_p) { }
}

public class ImmersiveMode : SA_Singleton<ImmersiveMode>
{
	public void EnableImmersiveMode() { }
}
