/*
 * A dictionary maps each notification name to its observer list; AddObserver and RemoveObserver
 * edit that list, and PostNotification walks a copy of it, handing one shared Notification to
 * every observer through SendMessage.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 消息中心: observers register a component under a notification name; posting the name sends a
/// Notification to each one's method of that name (SendMessage), skipping observers destroyed since.
/// </summary>
public class NotificationCenter
{
	private static NotificationCenter instance;

	public static NotificationCenter getInstance()
	{
		if (instance == null)
		{
			instance = new NotificationCenter();
		}
		return instance;
	}

	private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

	public void AddObserver(Component observer, string name)
	{
		List<Component> list;
		if (!notifications.TryGetValue(name, out list))
		{
			list = new List<Component>();
			notifications[name] = list;
		}
		// An observer already listed is not added twice, so it gets one message per post.
		if (!list.Contains(observer))
		{
			list.Add(observer);
		}
	}

	public void RemoveObserver(Component observer, string name)
	{
		List<Component> list;
		if (notifications.TryGetValue(name, out list))
		{
			list.Remove(observer);
		}
	}

	public void PostNotification(Component sender, string aName)
	{
		PostNotification(sender, aName, null);
	}

	public void PostNotification(Component sender, string aName, object aData)
	{
		List<Component> list;
		if (!notifications.TryGetValue(aName, out list))
		{
			return;
		}
		// Unity's null check is true for destroyed components, so RemoveAll drops them from the
		// stored list before delivery.
		list.RemoveAll(observer => observer == null);
		Notification note = new Notification(sender, aName, aData);
		// Walking a copy lets a receiver add or remove observers during SendMessage without
		// breaking the loop; the null check catches any destroyed mid-post.
		foreach (Component observer in list.ToArray())
		{
			if (observer != null)
			{
				observer.SendMessage(aName, note, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
