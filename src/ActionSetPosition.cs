using UnityEngine;

public class ActionSetPosition : ActionBase
{
	public Vector3 Position;
	
	protected override void DoActionImpl(GameObject sender)
	{
		Target(sender).transform.position = Position;
	}
}
