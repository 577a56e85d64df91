using UnityEngine;
using GEvents;

/// <summary>
/// The narrator's icon: shows the reaction asked for, and says it on the TellerSpeech channel.
/// </summary>
[RequireComponent(typeof(AutoSubscriber))]
public class TellerIcon : ComponentBase
{
	public enum IconActionType
	{
		Good,
		Wrong
	}
	
	public IconActionType Shown;
	
	[EventHandler]
	void OnShowIcon(ShowIcon ev)
	{
		Shown = ev.ActionType;
		if(ev.PlaySound)
			ActionPlaySound2.Play(ev.ActionType.ToString(), "TellerSpeech");
	}
	
	public class ShowIcon : ActionEvent<ShowIcon>
	{
		public IconActionType ActionType;
		public bool PlaySound;
	}
}
