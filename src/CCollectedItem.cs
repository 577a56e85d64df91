using UnityEngine;
using GEvents;

/// <summary>
/// An item dragged with the touch. Dropped on a drop target that accepts its uid it is collected,
/// on one that does not it is rejected, elsewhere it returns to its start.
/// </summary>
public class CCollectedItem : ComponentBase
{
	public bool AllowDrag;
	public bool IsBadItem;
	public bool ReturnToStartPosition;
	public bool PlaceNearCameraOnCollected;
	/// <summary>
	/// Whether UndoCollect may make a collected item collectable again.
	/// </summary>
	public bool AllowUnCollect;
	public int ItemUid;
	public EventPoint OnReturnStart = new EventPoint();
	public EventPoint OnReturnEnd = new EventPoint();
	public EventPoint OnCollected = new EventPoint();
	public EventPoint OnRejected = new EventPoint();
	
	private Vector3 m_startPosition;
	private bool m_dragged;
	private bool m_collected;
	
	void Awake()
	{
		m_startPosition = transform.position;
		// Added at run time with nothing else, so it subscribes itself.
		EventHandlers.Subscribe(this);
	}
	
	void OnDestroy()
	{
		EventHandlers.Unsubscribe(this);
	}
	
	/// <summary>
	/// The present position becomes the start.
	/// </summary>
	void OnRelocated()
	{
		m_startPosition = transform.position;
	}
	
	public void UndoCollect()
	{
		if(AllowUnCollect)
			m_collected = false;
	}
	
	[EventHandler]
	void OnTouchStarted(InputEvents.TouchStarted ev)
	{
		if(AllowDrag && !m_collected && CTouchable.IsOn(gameObject, Camera.main.ScreenToWorldPoint(ev.Position)))
		{
			iTween.Stop(gameObject);
			m_dragged = true;
		}
	}
	
	[EventHandler]
	void OnTouchUpdated(InputEvents.TouchUpdated ev)
	{
		if(!m_dragged)
			return;
		Vector3 pos = Camera.main.ScreenToWorldPoint(ev.Position);
		pos.z = transform.position.z;
		transform.position = pos;
	}
	
	[EventHandler]
	void OnTouchEnded(InputEvents.TouchEnded ev)
	{
		if(!m_dragged)
			return;
		m_dragged = false;
		CCollector collector = CCollector.At(transform.position);
		if(collector == null)
		{
			OnReturnStart.Raise(gameObject);
			iTween.MoveTo(gameObject, Utils.Hash("position", m_startPosition, "time", 0.3f, "easetype", iTween.EaseType.linear, 
												"oncomplete", "OnReturnComplete", "oncompletetarget", gameObject));
		}
		else if(collector.ItemUid == ItemUid)
		{
			m_collected = true;
			OnCollected.Raise(gameObject);
		}
		else
		{
			transform.position = m_startPosition;
			OnRejected.Raise(gameObject);
		}
	}
	
	void OnReturnComplete()
	{
		OnReturnEnd.Raise(gameObject);
	}
}
