/*
 * Builds a DoArrow event from the inspector's ArrowState and broadcasts it each time the action
 * runs.
 */
using UnityEngine;
using GEvents;

[ComponentDescription(Name = "Action Arrow Throw", WorkingScene = "scene-11")]
public class ActionDoArrow : ActionBase
{
	public bool ArrowState = true;
	
	protected override void DoActionImpl (GameObject sender)
	{
		// The flag is copied into a new event on every run, so each call carries ArrowState's
		// value at that moment.
		DoArrow call = new DoArrow();
		call.State = ArrowState;
		ActionEvent<DoArrow>.Call(call);
	}
	
	[EventDescription(HandlerRequirement = HandlerRequirementType.Required)]
	public class DoArrow : ActionEvent<DoArrow>
	{
		public bool State = true;
	}
}
