/*
 * Spins the girl by RotateDirection full turns about the z axis over CollisionTime when she first
 * touches a Respawn-tagged trigger, and raises OnCollision; further hits are ignored until a
 * RestartGame event clears the flag.
 */
using UnityEngine;
using GEvents;

[ComponentDescription(Name = "Girl Logic", WorkingScene = "scene-10")]
public class GirlLogicS10 : ComponentBase 
{
	public EventPoint OnCollision = new EventPoint();
	public float CollisionTime;
	public int RotateDirection = -1;
	
	private bool m_colliding;
	
	void OnTriggerEnter(Collider colliderInfo) 
	{
		if(m_colliding)
			return;
		if(colliderInfo.gameObject.tag == "Respawn")
		{
			OnCollision.Raise(gameObject);
			iTween.RotateBy(gameObject, Utils.Hash("amount", RotateDirection * Vector3.forward, "time", CollisionTime, "easetype", iTween.EaseType.linear));
			m_colliding = true;
		}
	}
	
	[EventHandler]
	void OnRestartGame(ActionRestartGame.RestartGame ev)
	{
		m_colliding = false;
	}
}
