/*
 * Raises a state event when the shared progress counter reaches one of three inspector thresholds.
 * Collect asks for the current progress and compares its processed count against each board in
 * turn.
 */
using UnityEngine;
using SmoothMoves;
using GEvents;

[UserComponent("ПАРАМЕТРЫ СИНЕЙ БОРОДЫ")]
[ComponentDescription(Name = "Blue Beard Logic", WorkingScene = "scene-02")]
public class CBlueBeardLogicS2 : ComponentBase 
{
	public EventPoint On2State = new EventPoint();
	public EventPoint On3State = new EventPoint();
	public EventPoint On4State = new EventPoint();
	[UserProperty("Граница прогресса, на которой к вязанке добавится 2 состояние")]
	public int _2StateBoard;
	[UserProperty("Граница прогресса, на которой к вязанке добавится 3 состояние")]
	public int _3StateBoard;
	[UserProperty("Граница прогресса, на которой к вязанке добавится 4 состояние")]
	public int _4StateBoard;
	
	BoneAnimation	m_boneAnimation;
	
	//---------------------------------------------------------------------------------------------
	void Start()
	{
		m_boneAnimation = GetComponent<BoneAnimation>();
	}
	
	void Collect()
	{
		ProgressTextHelper.ProgressInfo progrData = FuncEvent<ProgressTextHelper.GetProgressInfo, ProgressTextHelper.ProgressInfo>.Call();
		// The checks use exact equality and are independent of each other. A threshold therefore
		// fires only on the call where Processed equals it. Equal boards raise several events in
		// one call, and a value skipped over never fires.
		if(progrData.Processed == _2StateBoard)
		{
			On2State.Raise(gameObject);
		}
		if(progrData.Processed == _3StateBoard)
		{
			On3State.Raise(gameObject);
		}
		if(progrData.Processed == _4StateBoard)
		{
			On4State.Raise(gameObject);
		}
	}
}
