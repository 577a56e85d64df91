using UnityEngine;

/// <summary>
/// An action that an EventPoint runs. It acts on TargetObject, or on the sender where that is
/// unset.
/// </summary>
public abstract class ActionBase : ComponentBase
{
	public GameObject TargetObject;
	
	public void DoAction(GameObject sender)
	{
		DoActionImpl(sender);
	}
	
	protected abstract void DoActionImpl(GameObject sender);
	
	protected GameObject Target(GameObject sender)
	{
		return TargetObject != null ? TargetObject : sender;
	}
}
