using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bridge to the Java side of a plugin, installed by NativeNotification.
/// </summary>
public interface INativeNotificationNativeHelper
{
	void CreateInstance (string className, string instanceMethod);
	void Call (string methodName, params object[] args);
}

/// <summary>
/// Android side of NativeNotification: the Java plugin is created once through the helper, then each call goes to
/// the plugin method of the same name.
/// </summary>
public class NativeNotificationAndroid
{
	private const string PluginClass = "com.nativenotification.NativeNotificationPlugin";
	private static INativeNotificationNativeHelper _helper;
	private static bool _created = false;

	public static void SetNativeHelper (INativeNotificationNativeHelper helper)
	{
		_helper = helper;
		_created = false;
	}

	private static INativeNotificationNativeHelper Plugin ()
	{
		if (!_created) {
			_helper.CreateInstance (PluginClass, "getInstance");
			_created = true;
		}
		return _helper;
	}

	public static void CreateNotification (int id, string smallIcon, string largeIconUrl, string title, string text, Dictionary<string, string> extras, bool enableLight, Color lightColor, bool enableSound, string soundUrl, bool enableVibrate, float delaySeconds)
	{
		Plugin ().Call ("createNotification", id, smallIcon, largeIconUrl, title, text, extras, enableLight, lightColor, enableSound, soundUrl, enableVibrate, delaySeconds);
	}

	public static void CancelScheduledNotification (int id)
	{
		Plugin ().Call ("cancelScheduledNotification", id);
	}

	public static void CancelAllScheduledNotifications ()
	{
		Plugin ().Call ("cancelAllScheduledNotifications");
	}
}
