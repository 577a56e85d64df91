/*
 * Makes a rat react to touch: Start wires the touchable to send Touch and play a sound. Touch
 * disables the collider, calls RatDown on the parents, and detaches from them. It then tweens up
 * to UpTarget's height and back down to DownTarget's before deactivating.
 */
using UnityEngine;

[ComponentDescription(Name = "Rat Logic", WorkingScene = "scene-10")]
public class RatLogicS10 : ComponentBase
{
	public Transform UpTarget;
	public Transform DownTarget;
	public float UpTime;
	public float DownTime;
	
	void Start()
	{
		// A CTouchable must already be on this object; it is fetched here, not added.
		CTouchable touchable = GetComponent<CTouchable>();
			
		ActionUnityMessage touch = gameObject.AddComponent<ActionUnityMessage>();
		touch.MethodName = "Touch";
		touch.Options = SendMessageOptions.RequireReceiver;
		touch.TargetObject = gameObject;
		touchable.OnTouch.AttachedActions.Add(touch);
			
		ActionPlaySound2 runningSound = gameObject.AddComponent<ActionPlaySound2>();
		runningSound.Sound = "Touch";
		runningSound.Channel = "Default";
		
		touchable.OnTouch.AttachedActions.Add(runningSound);
	}
	
	void Touch()
	{
		collider.enabled = false;
		SendMessageUpwards("RatDown");
		// RatDown is sent while the rat is still parented so the container receives it; detaching
		// afterwards lets the tweens move it apart from the container.
		transform.parent = null;
		Vector3 target = transform.position;
		target.y = UpTarget.transform.position.y;
		iTween.MoveTo(gameObject, Utils.Hash("position", target, "time", UpTime, 
											"easetype", iTween.EaseType.easeOutSine, 
											"oncomplete", "OnUpComplete","force_ignore_physics", true, "oncompletetarget", gameObject));
	}
	
	void OnUpComplete()
	{
		Vector3 target = transform.position;
		target.y = DownTarget.transform.position.y;
		iTween.MoveTo(gameObject, Utils.Hash("position", target, "time", DownTime, 
											"easetype", iTween.EaseType.easeInSine, 
											"oncomplete", "OnDownComplete","force_ignore_physics", true, "oncompletetarget", gameObject));
		
	}
	
	void OnDownComplete()
	{
		gameObject.SetActive(false);
	}
}
