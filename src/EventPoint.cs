using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A point of a component that the scene wires to action components.
/// </summary>
[System.Serializable]
public class EventPoint
{
	public List<ActionBase> AttachedActions = new List<ActionBase>();
	
	/// <summary>
	/// Runs each attached action with the sender.
	/// </summary>
	public void Raise(GameObject sender)
	{
		foreach(ActionBase action in AttachedActions.ToArray())
			action.DoAction(sender);
	}
}
