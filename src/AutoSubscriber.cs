using UnityEngine;
using GEvents;

/// <summary>
/// Subscribes the [EventHandler] methods of the components on its object, and unsubscribes them
/// when it is destroyed.
/// </summary>
public class AutoSubscriber : MonoBehaviour
{
	void Awake()
	{
		// Awake runs once the scene is built, so components added after this one are included.
		foreach (Component c in GetComponents<Component>())
			EventHandlers.Subscribe(c);
	}

	void OnDestroy()
	{
		foreach (Component c in GetComponents<Component>())
			EventHandlers.Unsubscribe(c);
	}
}
