using UnityEngine;

public class ActionChangeColliderState : ActionBase
{
	public bool Enabled;
	
	protected override void DoActionImpl(GameObject sender)
	{
		Target(sender).collider.enabled = Enabled;
	}
}
