using UnityEngine;
using GEvents;

/// <summary>
/// The narrator's icon shows ActionType.
/// </summary>
public class ActionTellerIcon : ActionBase
{
	public TellerIcon.IconActionType ActionType = TellerIcon.IconActionType.Good;
	public bool PlaySound = true;
	
	protected override void DoActionImpl(GameObject sender)
	{
		TellerIcon.ShowIcon ev = new TellerIcon.ShowIcon();
		ev.ActionType = ActionType;
		ev.PlaySound = PlaySound;
		ActionEvent<TellerIcon.ShowIcon>.Call(ev);
	}
}
