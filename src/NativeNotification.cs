/*
 * Static facade for local notifications on Android; every method forwards its arguments to
 * NativeNotificationAndroid. The static constructor runs before any member is first used, so the
 * Java-bridge helper is installed before any call is forwarded. The helper fetches a plugin object
 * from a static Java method. It then invokes that object's methods either by name or through raw
 * JNI with an explicit signature.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 本地消息推送
/// </summary>
public class NativeNotification
{
		
	#region Native Helpers
	private class NativeNotificationNativeHelper : INativeNotificationNativeHelper
	{
		private AndroidJavaObject _plugin;
		public void CreateInstance (string className, string instanceMethod)
		{
			AndroidJavaClass pluginClass = new AndroidJavaClass (className);
			this._plugin = pluginClass.CallStatic<AndroidJavaObject> (instanceMethod);
		}
		public void Call (string methodName, params object[] args)
		{
			this._plugin.Call (methodName, args);
		}
		public void Call (string methodName, string signature, object arg)
		{
			// The method id is looked up on the plugin's class with the given JNI signature, so
			// the signature must match the Java method. The returned object is released without
			// being used.
			IntPtr methodId = AndroidJNI.GetMethodID (this._plugin.GetRawClass (), methodName, signature);
			object[] args = new object[]{arg};
			jvalue[] jniArgs = AndroidJNIHelper.CreateJNIArgArray (args);
			AndroidJNI.DeleteLocalRef (AndroidJNI.CallObjectMethod (this._plugin.GetRawObject (), methodId, jniArgs));
			AndroidJNIHelper.DeleteJNIArgArray (args, jniArgs);
		}
		public ReturnType Call<ReturnType> (string methodName, params object[] args)
		{
			return this._plugin.Call<ReturnType> (methodName, args);
		}
	}
	#endregion
	
	static NativeNotification ()
	{
		NativeNotificationAndroid.SetNativeHelper (new NativeNotificationNativeHelper ());
	}
	
	public static void CreateNotification (int id, string smallIcon, string largeIconUrl, string title, string text, Dictionary<string, string> extras, bool enableLight, Color lightColor, bool enableSound, string soundUrl, bool enableVibrate)
	{
		// This overload passes a delay of 0 seconds to the full version.
		NativeNotificationAndroid.CreateNotification (
			id, smallIcon, largeIconUrl, title, text, extras,			 
			enableLight, lightColor, 
			enableSound, soundUrl, 
			enableVibrate, 
			0f);
	}
	
	public static void CreateNotification (int id, string smallIcon, string largeIconUrl, string title, string text, Dictionary<string, string> extras, bool enableLight, Color lightColor, bool enableSound, string soundUrl, bool enableVibrate, float delaySeconds)
	{
		NativeNotificationAndroid.CreateNotification (
			id, smallIcon, largeIconUrl, title, text, extras,			 
			enableLight, lightColor, 
			enableSound, soundUrl, 
			enableVibrate, 
			delaySeconds);
	}
	
	public static void CancelScheduledNotification (int id)
	{
		NativeNotificationAndroid.CancelScheduledNotification (id);
	}
	
	public static void CancelAllScheduledNotifications ()
	{
		NativeNotificationAndroid.CancelAllScheduledNotifications ();
	}
}
