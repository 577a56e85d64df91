using UnityEngine;
using GEvents;

/// <summary>
/// Shows the task header on its label.
/// </summary>
[RequireComponent(typeof(AutoSubscriber))]
[RequireComponent(typeof(UILabel))]
public class ServiceText : ComponentBase
{
	[EventHandler]
	void OnSetTaskText(SetTaskText ev)
	{
		GetComponent<UILabel>().text = ev.Text;
	}
	
	public class SetTaskText : ActionEvent<SetTaskText>
	{
		public string Text;
	}
}
