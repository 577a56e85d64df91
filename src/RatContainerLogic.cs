/*
 * Shows a help hand only while the singleton flag is unset, then counts rats as they go down. When
 * the count reaches zero it disables the hatch collider, slides the hatch down to its target and
 * raises OnHatchClosing.
 */
using UnityEngine;

[ComponentDescription(Name = "Rat Container Logic", WorkingScene = "scene-10")]
public class RatContainerLogic : ComponentBase 
{
	public EventPoint OnShowHelp = new EventPoint();
	public EventPoint OnHatchClosing = new EventPoint();
	
	public GameObject HelpHand;
	public int RatCount;
	public GameObject Hatch;
	public Transform HatchDownTarget;
	public Transform HelpPointTarget;
	
	void Start()
	{
		if(! Singleton<GlobalHelpVariable>.Instance.isShow)
		{
			// Only x and y are copied, so the hand keeps its own z depth before it is parented to
			// the target.
			Vector3 pos = HelpHand.transform.position;
			pos.x = HelpPointTarget.position.x;
			pos.y = HelpPointTarget.position.y;
			HelpHand.transform.position = pos;
			HelpHand.transform.parent = HelpPointTarget;
			Singleton<GlobalHelpVariable>.Instance.isShow = true;
			OnShowHelp.Raise(gameObject);
		}
	}
	
	void RatDown()
	{
		HelpHand.SetActive(false);
		RatCount--;
		if(RatCount == 0)
		{
			Hatch.collider.enabled = false;
			// ValueTo tweens just the y value, and OnHatchUpdate writes each step back so x and z
			// stay put.
			iTween.ValueTo(gameObject, Utils.Hash("from", Hatch.transform.position.y, "to", HatchDownTarget.transform.position.y, "time", 0.1f, 
													"easetype", iTween.EaseType.easeInSine, 
													"onupdate", "OnHatchUpdate", "onupdatetarget", gameObject));
			OnHatchClosing.Raise(gameObject);
		}
		
	}
	
	void OnHatchUpdate(float value)
	{
		Vector3 pos = Hatch.transform.position;
		pos.y = value;
		Hatch.transform.position = pos;
	}
}
