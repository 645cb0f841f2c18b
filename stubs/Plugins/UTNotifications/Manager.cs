// Stand-in for UTNotifications: the local notifications manager; it keeps the schedule in memory and shows nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UTNotifications
{
	/// <summary>
	/// A local notification scheduled for a time.
	/// </summary>
	public class ScheduledNotification
	{
		public int id;
		public string title;
		public string text;
		public DateTime triggerDateTime;
		public IDictionary<string, string> userData;

		public ScheduledNotification(DateTime pTriggerDateTime, string pTitle, string pText, int pId, IDictionary<string, string> pUserData)
		{
			this.triggerDateTime = pTriggerDateTime;
			this.title = pTitle;
			this.text = pText;
			this.id = pId;
			this.userData = pUserData != null ? new Dictionary<string, string>(pUserData) : new Dictionary<string, string>();
		}
	}

	/// <summary>
	/// The notifications manager, one per process, living on its own object. A notification whose
	/// trigger time has come counts as shown until it is hidden; scheduling with an ID replaces the
	/// earlier notification with that ID.
	/// </summary>
	public class Manager : MonoBehaviour
	{
		#region Singleton

		private static Manager instance;

		public static Manager Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject tmpObject = new GameObject("UTNotificationsManager");
					DontDestroyOnLoad(tmpObject);
					instance = tmpObject.AddComponent<Manager>();
				}
				return instance;
			}
		}

		#endregion

		private readonly List<ScheduledNotification> notifications = new List<ScheduledNotification>();

		#region Properties

		public bool Initialized { get; private set; }

		/// <summary>
		/// The notifications scheduled or shown and not yet cancelled or hidden, in trigger order (a copy).
		/// </summary>
		public IList<ScheduledNotification> ScheduledNotifications
		{
			get
			{
				List<ScheduledNotification> tmpList = new List<ScheduledNotification>(this.notifications);
				tmpList.Sort((a, b) => a.triggerDateTime.CompareTo(b.triggerDateTime));
				return tmpList.AsReadOnly();
			}
		}

		#endregion

		#region API

		public bool Initialize(bool pWillHandleReceivedNotifications, int pStartId = 0, bool pIncrementalId = false)
		{
			this.Initialized = true;
			return true;
		}

		/// <summary>
		/// Schedules a notification <paramref name="pTriggerInSeconds"/> from now, replacing any with that ID.
		/// </summary>
		public void ScheduleNotification(int pTriggerInSeconds, string pTitle, string pText, int pId, IDictionary<string, string> pUserData = null, string pNotificationProfile = null, int pBadgeNumber = -1)
		{
			this.notifications.RemoveAll(tmpNotification => tmpNotification.id == pId);
			this.notifications.Add(new ScheduledNotification(DateTime.Now.AddSeconds(pTriggerInSeconds), pTitle, pText, pId, pUserData));
		}

		/// <summary>
		/// Removes the notification with that ID if it is shown; one still to come stays scheduled.
		/// </summary>
		public void HideNotification(int pId)
		{
			DateTime tmpNow = DateTime.Now;
			this.notifications.RemoveAll(tmpNotification => tmpNotification.id == pId && tmpNotification.triggerDateTime <= tmpNow);
		}

		/// <summary>
		/// Removes every shown notification.
		/// </summary>
		public void HideAllNotifications()
		{
			DateTime tmpNow = DateTime.Now;
			this.notifications.RemoveAll(tmpNotification => tmpNotification.triggerDateTime <= tmpNow);
		}

		/// <summary>
		/// Cancels every notification, shown or still to come.
		/// </summary>
		public void CancelAllNotifications()
		{
			this.notifications.Clear();
		}

		/// <summary>
		/// Cancels the notification with that ID, shown or still to come.
		/// </summary>
		public void CancelNotification(int pId)
		{
			this.notifications.RemoveAll(tmpNotification => tmpNotification.id == pId);
		}

		#endregion
	}
}
