// Stand-in for the UTNotifications plug-in: keeps the scheduled local notifications and drops them
// on cancel; Open is the device's side, the app opened from a scheduled notification.
using System.Collections.Generic;
using UnityEngine;

namespace UTNotifications
{
	public class ReceivedNotification
	{
		public int id;
	}

	public class Manager : MonoBehaviour
	{
		private static Manager instance;
		private readonly Dictionary<int, string> scheduled = new Dictionary<int, string>();

		public delegate void OnNotificationClickHandler(ReceivedNotification notification);
		public event OnNotificationClickHandler OnNotificationClicked;

		public static Manager Instance
		{
			get
			{
				if (!instance) instance = new GameObject("UTNotifications").AddComponent<Manager>();
				return instance;
			}
		}

		public bool Initialize(bool willHandleReceivedNotifications) { return true; }

		public void ScheduleNotification(int triggerInSeconds, string title, string text, int id)
		{
			scheduled[id] = title + " " + text;
			Debug.Log("Notification " + id + " in " + triggerInSeconds + " s: " + scheduled[id]);
		}

		public void CancelAllNotifications()
		{
			scheduled.Clear();
			Debug.Log("Notifications cancelled");
		}

		public void Open(int id)
		{
			if (!scheduled.Remove(id))
			{
				Debug.Log("No notification " + id + " is scheduled");
				return;
			}
			if (OnNotificationClicked != null) OnNotificationClicked(new ReceivedNotification { id = id });
		}
	}
}
