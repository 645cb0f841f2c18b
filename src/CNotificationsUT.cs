/*
 * Static helpers over the UTNotifications manager singleton. The DateTime and minute overloads
 * turn their time into a delay in seconds and pass it to one scheduling method. That method puts
 * the optional layout and sound names into an extra dictionary before handing the notification to
 * the manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CNotificationsUT
{
	public CNotificationsUT()
	{
	}

	public static void Inititialize()
	{
		// Passes fixed arguments, so every caller gets the same manager setup.
		UTNotifications.Manager.Instance.Initialize(false, 0, false);
	}

	public static void SetNotification(int triggerInSeconds, int notificationId, string title, string text, string layoutName, string soundName)
	{	
		// A null or empty layout or sound name is left out, so with neither given the manager
		// receives an empty dictionary.
		Dictionary<string, string> extra = new Dictionary<string, string>();
			
		if(string.IsNullOrEmpty(layoutName) == false) 
		{
			extra.Add("layout", layoutName);
		}
			
		if(string.IsNullOrEmpty(soundName) == false) 
		{
			extra.Add("sound", soundName);
		}

		UTNotifications.Manager.Instance.ScheduleNotification (triggerInSeconds, title, text, notificationId, extra);
	}

	public static void SetNotification(DateTime triggerTime, int notificationId, string title, string text, string layout, string sound)
	{
		// The cast truncates toward zero: a trigger 90.7 seconds ahead gives 90. A trigger in the
		// past gives a negative delay, which is passed on unchanged.
		int time = (int)(triggerTime - DateTime.Now).TotalSeconds;

		SetNotification (time, notificationId, title, text, layout, sound);
	}
		
	public static void SetNotificationInMinutes(int minutes, int notificationId, string title, string text, string layout, string sound = null)
	{
		// Converts minutes to seconds, for example 5 minutes becomes 300.
		SetNotification (minutes*60, notificationId, title, text, layout, sound);
	}

	public static void CancelAllNotifications()
	{
		// Removes pending schedules and also hides any notifications already on screen.
		UTNotifications.Manager.Instance.CancelAllNotifications ();
		UTNotifications.Manager.Instance.HideAllNotifications ();
	}

	public static void HideNotificationWithId(int id)
	{
		UTNotifications.Manager.Instance.HideNotification (id);
	}

	public static void CancelNotificationWithId(int id)
	{
		UTNotifications.Manager.Instance.CancelNotification (id);
	}
}
