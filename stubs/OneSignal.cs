// Stand-in for the OneSignal push service (not rebuilt): Init keeps the handler, through which the
// host delivers a push, and SendTag keeps the tags.
using System.Collections.Generic;
using UnityEngine;

public class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	public static NotificationReceived handler;
	public static readonly Dictionary<string, string> tags = new Dictionary<string, string> ();

	public static void Init(string appId, string googleProjectNumber, NotificationReceived notificationReceived)
	{
		handler = notificationReceived;
	}

	public static void EnableVibrate(bool enable)
	{
	}

	public static void EnableInAppAlertNotification(bool enable)
	{
	}

	public static void SendTag(string key, string value)
	{
		tags [key] = value;
	}
}
