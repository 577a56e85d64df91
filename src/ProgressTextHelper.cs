using UnityEngine;
using GEvents;

/// <summary>
/// Counts the progress steps and shows the count on its label.
/// </summary>
[RequireComponent(typeof(AutoSubscriber))]
[RequireComponent(typeof(UILabel))]
public class ProgressTextHelper : ComponentBase
{
	private int m_processed;
	
	[EventHandler]
	void OnProgressStep(ActionProgressStep.ProgressStep ev)
	{
		m_processed++;
		GetComponent<UILabel>().text = m_processed.ToString();
	}
	
	[EventHandler]
	ProgressInfo OnGetProgressInfo(GetProgressInfo request)
	{
		ProgressInfo info = new ProgressInfo();
		info.Processed = m_processed;
		return info;
	}
	
	public class GetProgressInfo : FuncEvent<GetProgressInfo, ProgressInfo>
	{
	}
	
	public class ProgressInfo
	{
		public int Processed;
	}
}
