/*
 * Flies this object to Target in a quarter second and reports whether it arrived or hit a
 * Finish-tagged trigger first; both outcomes also raise OnHide.
 */
using UnityEngine;

[ComponentDescription(Name = "Arrow Logic", WorkingScene = "scene-11")]
public class ArrowLogic : ComponentBase 
{
	public EventPoint OnHide = new EventPoint();
	public EventPoint OnTarget = new EventPoint();
	public EventPoint OnMiss = new EventPoint();
	public Transform Target;
	
	void Throw()
	{
		iTween.MoveTo(gameObject, Utils.Hash("position", Target.position, "time", 0.25f, 
											"easetype", iTween.EaseType.linear, "oncomplete", "OnMoveComplete", "oncompletetarget", gameObject));
	}
	
	void OnMoveComplete()
	{
		OnTarget.Raise(gameObject);
		OnHide.Raise(gameObject);
	}
	
	void OnTriggerEnter(Collider colliderInfo) 
	{
		if(colliderInfo.gameObject.tag == "Finish")
		{
			// Stopping the tween keeps OnMoveComplete from also raising OnTarget after a miss, and
			// disabling the collider blocks further trigger hits.
			iTween.Stop(gameObject);
			collider.enabled = false;
			OnMiss.Raise(gameObject);
			OnHide.Raise(gameObject);
		}
	}
}
