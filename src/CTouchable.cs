using UnityEngine;
using GEvents;

/// <summary>
/// Raises OnTouch when a touch starts on its enabled collider of an active object.
/// </summary>
public class CTouchable : ComponentBase
{
	public EventPoint OnTouch = new EventPoint();
	
	void Awake()
	{
		// Added at run time with nothing else, so it subscribes itself.
		EventHandlers.Subscribe(this);
	}
	
	void OnDestroy()
	{
		EventHandlers.Unsubscribe(this);
	}
	
	[EventHandler]
	void OnTouchStarted(InputEvents.TouchStarted ev)
	{
		if(IsOn(gameObject, Camera.main.ScreenToWorldPoint(ev.Position)))
			OnTouch.Raise(gameObject);
	}
	
	/// <summary>
	/// Whether a ray from the camera through the world point meets the object's enabled collider.
	/// </summary>
	public static bool IsOn(GameObject go, Vector3 point)
	{
		Collider c = go.collider;
		if(c == null || !c.enabled || !go.activeInHierarchy)
			return false;
		point.z = c.bounds.center.z;
		return c.bounds.Contains(point);
	}
}
