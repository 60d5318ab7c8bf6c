using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bridge to the Java side of a plugin, installed by NativeGCM.
/// </summary>
public interface INativeGCMNativeHelper
{
	void CreateInstance (string className, string instanceMethod);
	void Call (string methodName, params object[] args);
}

/// <summary>
/// Android side of NativeGCM: the Java plugin is created once through the helper, then each call goes to the
/// plugin method of the same name.
/// </summary>
public class NativeGCMAndroid
{
	private const string PluginClass = "com.nativegcm.NativeGCMPlugin";
	private static NativeGCMAndroid _instance = null;
	private INativeGCMNativeHelper _helper;
	private bool _created = false;

	public static NativeGCMAndroid Instance ()
	{
		if (_instance == null) {
			_instance = new NativeGCMAndroid ();
		}
		return _instance;
	}

	public void SetNativeHelper (INativeGCMNativeHelper helper)
	{
		_helper = helper;
		_created = false;
	}

	private INativeGCMNativeHelper Plugin ()
	{
		if (!_created) {
			_helper.CreateInstance (PluginClass, "getInstance");
			_created = true;
		}
		return _helper;
	}

	public void Init (string[] senderIds, bool autoRegisterDevice, string serverReceiveDeviceRegIdURL)
	{
		Plugin ().Call ("init", senderIds, autoRegisterDevice, serverReceiveDeviceRegIdURL);
	}

	public void RegisterDevice ()
	{
		Plugin ().Call ("registerDevice");
	}

	public void UnregisterDevice ()
	{
		Plugin ().Call ("unregisterDevice");
	}

	public void SendMessageToCloud (string senderId, string msgId, long timeToLive, Dictionary<string, string> parameters)
	{
		Plugin ().Call ("sendMessageToCloud", senderId, msgId, timeToLive, parameters);
	}

	public void PostDeviceRegistrationId ()
	{
		Plugin ().Call ("postDeviceRegistrationId");
	}
}
