using UnityEngine;
using GEvents;

public class ActionStopGame : ActionBase
{
	protected override void DoActionImpl(GameObject sender)
	{
		ActionEvent<StopGame>.Call(new StopGame());
	}
	
	public class StopGame : ActionEvent<StopGame>
	{
	}
}
