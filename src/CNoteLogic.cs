/*
 * Flies a note along FlyPath while spinning it, raising OnCollect when a Player-tagged trigger
 * touches it and OnEarth when the path ends.
 */
using UnityEngine;

[UserComponent("ПАРАМЕТРЫ НОТЫ")]
[ComponentDescription(Name = "Note Logic", WorkingScene = "scene-02")]
public class CNoteLogic : ComponentBase 
{
	public EventPoint OnCollect = new EventPoint();
	public EventPoint OnEarth = new EventPoint();
	public Transform[] FlyPath;
	[UserProperty("Время полета")]
	public float FlyTime;
	
	private bool	m_Flying;
	private bool 	m_NoCollision;
	
	void OnTriggerEnter(Collider colliderInfo) 
	{
		if(colliderInfo.gameObject.tag == "Player")
		{
			// Stopping the tween also cancels OnMoveComplete, so m_Flying is not reset here and
			// later Fly calls return early.
			iTween.Stop(gameObject);
			OnCollect.Raise(gameObject);
		}
		else 
			if(colliderInfo.gameObject.tag == "Finish")
				m_NoCollision = true;
	}
	
	/// <summary>
	/// Начать полет
	/// </summary>
	void Fly()
	{
		if(m_Flying)
			return;
		// Once a Finish trigger has been touched, each later flight starts with the collider off;
		// OnMoveComplete turns it back on when the path ends.
		if(m_NoCollision)
			collider.enabled = false;
		iTween.RotateBy(gameObject, Utils.Hash("amount", Vector3.forward, "time", FlyTime, 
												"easetype", iTween.EaseType.linear));
		iTween.MoveTo(gameObject, Utils.Hash("path", FlyPath, "time", FlyTime, "easetype", iTween.EaseType.linear, 
											"oncomplete", "OnMoveComplete", "oncompletetarget", gameObject));
		m_Flying = true;
	}
	
	void OnMoveComplete()
	{
		m_Flying = false;
		collider.enabled = true;
		OnEarth.Raise(gameObject);
	}

}
