using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Message bus between components. An observer registers for a name; a post sends the message of
/// that name to each observer's object at once, as SendMessage does, so the handler may take the
/// Notification or nothing, and an observer without the handler is skipped. Destroyed observers
/// are dropped. The sender gets the message too when it observes the name.
/// The center lives in the scene, so a scene load clears every observer with it.
/// </summary>
public class NotificationCenter : MonoBehaviour {

	static NotificationCenter defaultCenter;

	public static NotificationCenter DefaultCenter {
		get {
			if (defaultCenter == null) {
				GameObject notificationObject = new GameObject ("Default Notification Center");
				defaultCenter = notificationObject.AddComponent<NotificationCenter> ();
			}
			return defaultCenter;
		}
	}

	Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>> ();

	/// <summary>
	/// The same observer is kept once per name.
	/// </summary>
	public void AddObserver (Component observer, string name) {
		List<Component> notifyList;
		if (!notifications.TryGetValue (name, out notifyList)) {
			notifyList = new List<Component> ();
			notifications [name] = notifyList;
		}
		if (!notifyList.Contains (observer)) {
			notifyList.Add (observer);
		}
	}

	public void PostNotification (Component aSender, string aName) {
		PostNotification (new Notification (aSender, aName));
	}

	public void PostNotification (Component aSender, string aName, Hashtable aData) {
		PostNotification (new Notification (aSender, aName, aData));
	}

	/// <summary>
	/// Each object hears a post once, even when several of its components observe the name.
	/// Observers added by a handler hear the next post, not this one.
	/// </summary>
	public void PostNotification (Notification aNotification) {
		List<Component> notifyList;
		if (!notifications.TryGetValue (aNotification.name, out notifyList)) {
			return;
		}
		notifyList.RemoveAll (observer => observer == null);
		List<GameObject> told = new List<GameObject> ();
		foreach (Component observer in notifyList.ToArray ()) {
			if (observer == null || told.Contains (observer.gameObject)) {
				continue;
			}
			told.Add (observer.gameObject);
			observer.SendMessage (aNotification.name, aNotification, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Notification {
		public Component sender;
		public string name;
		public Hashtable data;

		public Notification (Component aSender, string aName) {
			sender = aSender;
			name = aName;
			data = null;
		}

		public Notification (Component aSender, string aName, Hashtable aData) {
			sender = aSender;
			name = aName;
			data = aData;
		}
	}
}
