using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Posting sends the message named like the notification, with the Notification, to each live observer of that
/// name; a handler may take the Notification or nothing.
/// </summary>
public class NotificationCenter
{
    private static NotificationCenter defaultCenter;
    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (defaultCenter == null)
                defaultCenter = new NotificationCenter();
            return defaultCenter;
        }
    }

    private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
            observers[name] = new List<Component>();
        if (!observers[name].Contains(observer))
            observers[name].Add(observer);
    }

    public void PostNotification(Component sender, string name)
    {
        PostNotification(sender, name, null);
    }

    public void PostNotification(Component sender, string name, Hashtable data)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
            return;
        // Destroyed observers compare equal to null and are dropped.
        list.RemoveAll(o => o == null);
        Notification note = new Notification(sender, name, data);
        foreach (Component observer in list.ToArray())
        {
            observer.SendMessage(name, note);
        }
    }

    public class Notification
    {
        public Component sender;
        public string name;
        public Hashtable data;
        public Notification(Component sender, string name, Hashtable data)
        {
            this.sender = sender;
            this.name = name;
            this.data = data;
        }
    }
}
