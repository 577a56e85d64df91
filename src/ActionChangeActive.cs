using UnityEngine;

public class ActionChangeActive : ActionBase
{
	public bool Activate;
	
	protected override void DoActionImpl(GameObject sender)
	{
		Target(sender).SetActive(Activate);
	}
}
