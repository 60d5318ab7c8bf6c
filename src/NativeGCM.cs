/*
 * Exposes Android push-messaging calls through a lazily created singleton that forwards each call
 * to NativeGCMAndroid. Its constructor gives NativeGCMAndroid a helper built on Unity's Android
 * Java bridge, which obtains a Java plugin object and calls methods on it. Init takes the sender
 * ids, whether to register the device automatically, and a URL for the registration id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NativeGCM
{
		
	private class NativeGCMNativeHelper : INativeGCMNativeHelper
	{
		private AndroidJavaObject _plugin;
		
		/// <summary>
		/// _plugin is set only here, by calling the named static method of the named Java class.
		/// Every Call overload uses it, so this must run first.
		/// </summary>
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
			// Method lookup happens on every call; the argument array and the returned reference are released.
			IntPtr methodId = AndroidJNI.GetMethodID (this._plugin.GetRawClass (), methodName, signature);
			object[] args = new object[]{arg};
			jvalue[] jniArgs = AndroidJNIHelper.CreateJNIArgArray (args);
			// CallObjectMethod returns a local JNI reference to the Java result, which is not
			// needed, so it is deleted at once.
			AndroidJNI.DeleteLocalRef (AndroidJNI.CallObjectMethod (this._plugin.GetRawObject (), methodId, jniArgs));
			AndroidJNIHelper.DeleteJNIArgArray (args, jniArgs);
		}
		
		public ReturnType Call<ReturnType> (string methodName, params object[] args)
		{
			return this._plugin.Call<ReturnType> (methodName, args);
		}
	}
		
	private static NativeGCM _instance = null;
		
	private NativeGCM ()
	{
		NativeGCMAndroid.Instance ().SetNativeHelper(new NativeGCMNativeHelper());
	}
		
	public static NativeGCM Instance ()
	{
		if (NativeGCM._instance == null) {
			NativeGCM._instance = new NativeGCM ();
		}
		return NativeGCM._instance;
	}
		
	public void Init (string[] senderIds, bool autoRegisterDevice, string serverReceiveDeviceRegIdURL)
	{
		NativeGCMAndroid.Instance ().Init (senderIds, autoRegisterDevice, serverReceiveDeviceRegIdURL);
	}
		
	public void RegisterDevice ()
	{
		NativeGCMAndroid.Instance ().RegisterDevice ();
	}
		
	public void UnregisterDevice ()
	{
		NativeGCMAndroid.Instance ().UnregisterDevice ();
	}
		
	public void SendMessageToCloud (string msgId, Dictionary<string, string> parameters)
	{
		// This overload sends no sender id and a time-to-live of 0.
		NativeGCMAndroid.Instance ().SendMessageToCloud (null, msgId, 0L, parameters);
	}
		
	public void SendMessageToCloud (string senderId, string msgId, long timeToLive, Dictionary<string, string> parameters)
	{
		NativeGCMAndroid.Instance ().SendMessageToCloud (senderId, msgId, timeToLive, parameters);
	}
		
	public void PostDeviceRegistrationId ()
	{
		NativeGCMAndroid.Instance ().PostDeviceRegistrationId ();
	}
}
