/*
 * Sets up a drag-and-drop matching game: at startup each dragged object gets touch, return and
 * collect handlers tied to its collector, and the objects' start positions are shuffled among
 * them. Before play, each ShowPicture call raises OnShowPicture for the next object in array
 * order. DoGame ends that phase, stops tweens on the objects and raises OnDoGame. Collecting an
 * object snaps it onto its collector, disables both colliders, plays sounds and a tale line, fades
 * the collector, and advances progress.
 */
using UnityEngine;
using System.Collections.Generic;
using GEvents;

[ComponentDescription(Name = "Game Controller", WorkingScene = "scene-06")]
public class GameControllerS6 : ComponentBase 
{
	public EventPoint OnShowPicture = new EventPoint();
	public EventPoint OnDoGame = new EventPoint();
	public GameObjectData[] Objects;
	public HelpPointData HelpPoints;
	
	/// <summary>
	/// Start fills this with each object's original position in Objects order, so PermutatePicture
	/// can hand each object another's spot.
	/// </summary>
	private List<Vector3> m_storePosition = new List<Vector3>();
	private int m_currentShowPicture;
	private bool m_gameStarted;
	
	void Start () 
	{
		foreach(var data in Objects)
		{
			m_storePosition.Add(data.DraggedObj.transform.position);
			
			CTouchable touchable = data.DraggedObj.AddComponent<CTouchable>();
			
			ActionPlaySound2 touchSound = data.DraggedObj.AddComponent<ActionPlaySound2>();
			touchSound.Sound = "Touch";
			touchSound.Channel = "Default";
			touchable.OnTouch.AttachedActions.Add(touchSound);
			
			CCollectedItem collectedItem = data.DraggedObj.AddComponent<CCollectedItem>();
			collectedItem.AllowDrag = true;
			collectedItem.IsBadItem = false;
			collectedItem.ReturnToStartPosition = true;
			collectedItem.PlaceNearCameraOnCollected = false;
			collectedItem.AllowUnCollect = false;
			collectedItem.ItemUid = ItemsClass.GetItemUid(data.ItemUID);
			
			ActionPlaySound2 returnSound = data.DraggedObj.AddComponent<ActionPlaySound2>();
			returnSound.Sound = "Return";
			returnSound.Channel = "Default";
			
			ActionTellerIcon waitForReturnHelp = data.DraggedObj.AddComponent<ActionTellerIcon>();
			waitForReturnHelp.ActionType = TellerIcon.IconActionType.Wrong;
			
			collectedItem.OnReturnStart.AttachedActions.Add(waitForReturnHelp);
			collectedItem.OnReturnStart.AttachedActions.Add(returnSound);
			
			ActionPlaySound2 collectedSound = data.DraggedObj.AddComponent<ActionPlaySound2>();
			collectedSound.Sound = "Right";
			collectedSound.Channel = "Default";
			collectedItem.OnCollected.AttachedActions.Add(collectedSound);
			
			//сказка ГГ
			ActionPlaySound2 actionSound = data.DraggedObj.AddComponent<ActionPlaySound2>();
			// The clip name is built from the item key, so an item keyed X plays the clip named
			// TaleX on the teller channel.
			actionSound.Sound = "Tale" + data.ItemUID;
			actionSound.Channel = "TellerSpeech";
			collectedItem.OnCollected.AttachedActions.Add(actionSound);
			
			ActionChangeColliderState collectorColliderState = data.DraggedObj.AddComponent<ActionChangeColliderState>();
			collectorColliderState.TargetObject = data.Collector;
			collectorColliderState.Enabled = false;
			collectedItem.OnCollected.AttachedActions.Add(collectorColliderState);
			
			collectorColliderState = data.DraggedObj.AddComponent<ActionChangeColliderState>();
			collectorColliderState.TargetObject = data.DraggedObj;
			collectorColliderState.Enabled = false;
			collectedItem.OnCollected.AttachedActions.Add(collectorColliderState);
			
			ActionSetPosition setPos = data.DraggedObj.AddComponent<ActionSetPosition>();
			setPos.Position = data.Collector.transform.position;
			collectedItem.OnCollected.AttachedActions.Add(setPos);
			
			ActionChangeColor appearCollector = data.DraggedObj.AddComponent<ActionChangeColor>();
			appearCollector.TargetObject = data.Collector;
			// The target alpha is 0, so the collector fades to transparent over half a second.
			appearCollector.TargetColor = new Color(1.0f, 1.0f, 1.0f, 0);
			appearCollector.TargetTime = 0.5f;
			collectedItem.OnCollected.AttachedActions.Add(appearCollector);
			
			ActionProgressStep progressStep = data.DraggedObj.AddComponent<ActionProgressStep>();
			collectedItem.OnCollected.AttachedActions.Add(progressStep);
			
			//If collected enabled -> Bless message
			ActionTellerIcon blessIcon = data.DraggedObj.AddComponent<ActionTellerIcon>();
			blessIcon.PlaySound = false;
			collectedItem.OnCollected.AttachedActions.Add(blessIcon);
		}
		PermutatePicture();
	}
	
	void ShowPicture()
	{
		if(m_gameStarted)
			return;
		// Post-increment raises for the current object and then advances, so successive calls walk
		// Objects in order.
		OnShowPicture.Raise(Objects[m_currentShowPicture++].DraggedObj);
	}
	
	void DoGame()
	{
		m_gameStarted = true;
		foreach(var data in Objects)
			iTween.Stop(data.DraggedObj);
		OnDoGame.Raise(gameObject);
	}
	
	void PermutatePicture()
	{
		// Shuffles the stored positions, then assigns them by index; if A,B,C becomes C,A,B,
		// Objects[0] moves to C. OnRelocated is sent without options, and SendMessage then
		// requires each object to have a receiver.
		m_storePosition = Randomizer.PermutateList<Vector3>(m_storePosition);
		for(int i = 0; i < Objects.Length; i++)
		{
			GameObjectData data = Objects[i];
			data.DraggedObj.transform.position = m_storePosition[i];
			data.DraggedObj.SendMessage("OnRelocated");
		}
		// Help point 0 follows the first object's new position, so it has to be set after the
		// shuffle.
		HelpPoints.SetPointPosition(0, Objects[0].DraggedObj.transform.position);
	}
	
	[System.Serializable]
	public class GameObjectData
	{
		public string ItemUID;
		public GameObject DraggedObj;
		public GameObject Collector;
	}
}
