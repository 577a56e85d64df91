using UnityEngine;
using GEvents;

/// <summary>
/// Advances the progress by one step.
/// </summary>
public class ActionProgressStep : ActionBase
{
	protected override void DoActionImpl(GameObject sender)
	{
		ActionEvent<ProgressStep>.Call(new ProgressStep());
	}
	
	public class ProgressStep : ActionEvent<ProgressStep>
	{
	}
}
