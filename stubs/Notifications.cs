// Plain stand-in for the Android local-notification plug-in (SA.Common.Pattern.Singleton,
// SA.Common.Util.IdFactory, AndroidNotificationBuilder, AndroidNotificationManager). There is no
// device: the manager keeps the pending notifications, as the device's list, and reports each change.
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
	public static class Singleton<T> where T : new()
	{
		public static T Instance { get; } = new T ();
	}
}

namespace SA.Common.Util
{
	public static class IdFactory
	{
		static int last;
		public static int NextId => ++last;
	}
}

public class AndroidNotificationBuilder
{
	public int Id { get; }
	public string Title { get; }
	public string Message { get; }
	public int Time { get; }
	public Texture2D BigPicture { get; private set; }

	public AndroidNotificationBuilder (int id, string title, string message, int time)
	{
		Id = id;
		Title = title;
		Message = message;
		Time = time;
	}

	public void SetBigPicture (Texture2D picture) => BigPicture = picture;
}

public class AndroidNotificationManager
{
	public readonly List<AndroidNotificationBuilder> Pending = new List<AndroidNotificationBuilder> ();

	public void ScheduleLocalNotification (AndroidNotificationBuilder notification)
	{
		Pending.RemoveAll (n => n.Id == notification.Id);
		Pending.Add (notification);
		Engine.Report ("notification", "#" + notification.Id + " in " + notification.Time + " s: " + notification.Title + " - " + notification.Message);
	}

	public void CancelLocalNotification (int id, bool clearFromPrefs)
	{
		if (Pending.RemoveAll (n => n.Id == id) > 0) Engine.Report ("notification", "#" + id + " cancelled");
	}

	public void CancelAllLocalNotifications ()
	{
		Pending.Clear ();
		Engine.Report ("notification", "all cancelled");
	}
}
