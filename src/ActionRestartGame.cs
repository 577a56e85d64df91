using UnityEngine;
using GEvents;

public class ActionRestartGame : ActionBase
{
	protected override void DoActionImpl(GameObject sender)
	{
		ActionEvent<RestartGame>.Call(new RestartGame());
	}
	
	public class RestartGame : ActionEvent<RestartGame>
	{
	}
}
