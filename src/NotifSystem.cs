/*
 * Schedules reminder notifications that offer free stars whenever the app is paused or this object
 * is destroyed, and cancels them all at startup and on resume. Tapping a notification grants its
 * id as stars through AddExtraStars, so each schedule's id doubles as its reward.
 */
using UnityEngine;
using UTNotifications;

public class NotifSystem : MonoBehaviour 
{
	Manager notificationManager;
	Manager.OnNotificationClickHandler clickHandler;

	public bool enableTesting = true;

	void Start()
	{
		if(enableTesting) Debug.Log("[NotifSystem] -> Start()");

		this.notificationManager = Manager.Instance;

		// The handler is kept in a field so OnDestroy can unsubscribe the same delegate.
		notificationManager.OnNotificationClicked += clickHandler = (ReceivedNotification notification) => {

			MyUtils.AddExtraStars(notification.id);// give stars for opening app from notif
			if(enableTesting) Debug.Log("Opened from notif: "+notification.id);

		};

		notificationManager.Initialize (false);

		CancelAllNotifications ();

	}

	void OnDestroy()
	{
		if(enableTesting) Debug.Log("[NotifSystem] -> OnDestroy()");

		SetNotifications ();
		notificationManager.OnNotificationClicked -= clickHandler;

	}

	void SetNotifications()
	{
		

		if (enableTesting)
		{
			notificationManager.ScheduleNotification (20, "We’re missing you!", "Come back now and get 20 free stars!", 20);
		}

		// Delays are in seconds: 86400 is one day, followed by two and five days. The id argument
		// equals the stars promised in the text.
		notificationManager.ScheduleNotification(24*60*60, "We’re missing you!", "Come back now and get 2 free stars!", 2);
		notificationManager.ScheduleNotification(2*24*60*60, "We’re missing you!", "Come back now and get 5 free stars!", 5);
		notificationManager.ScheduleNotification(5*24*60*60, "We’re missing you!", "Come back now and get 10 free stars!", 10);
	}

	void OnApplicationPause(bool paused)
	{
		if(enableTesting) Debug.Log("[NotifSystem] -> OnApplicationPause(" + paused + ")");

		if(paused) // went to bg
		{
			SetNotifications();
		} 
		else if(notificationManager != null)  // came to fg
		{
			CancelAllNotifications();
		}


	}

	void CancelAllNotifications()
	{
		notificationManager.CancelAllNotifications ();
	}

}
