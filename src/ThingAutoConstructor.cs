/*
 * At startup turns each dragged object into a collectible tied to its collector by adding
 * components and hooking actions to its events. A touch plays the touch clip. Starting a return
 * shows a Wrong teller icon and plays the return clip. Collecting plays the right clip, disables
 * both colliders, fades the dragged object out and then deactivates it, fades the collector in,
 * steps progress and shows a teller icon.
 */
using UnityEngine;

public class ThingAutoConstructor : MonoBehaviour 
{
	[System.Serializable]
	public class GameObjectData
	{
		public string ItemUID;
		public GameObject DraggedObj;
		public GameObject Collector;
	}
	
	public GameObjectData[] Objects;
	public string TouchClip;
	public string ReturnClip;
	public string RightClip;
	
	// Use this for initialization
	void Start () 
	{
		foreach(var data in Objects)
		{
			// The collector's collider is switched on here and switched off again on collection,
			// so it stays active only until its item is collected.
			data.Collector.collider.enabled = true;
			
			CTouchable touchable = data.DraggedObj.AddComponent<CTouchable>();
			
			ActionPlaySound2 touchSound = data.DraggedObj.AddComponent<ActionPlaySound2>();
			touchSound.Sound = TouchClip;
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
			returnSound.Sound = ReturnClip;
			returnSound.Channel = "Default";
			
			ActionTellerIcon waitForReturnHelp = data.DraggedObj.AddComponent<ActionTellerIcon>();
			waitForReturnHelp.ActionType = TellerIcon.IconActionType.Wrong;
			
			collectedItem.OnReturnStart.AttachedActions.Add(waitForReturnHelp);
			collectedItem.OnReturnStart.AttachedActions.Add(returnSound);
			
			ActionPlaySound2 collectedSound = data.DraggedObj.AddComponent<ActionPlaySound2>();
			collectedSound.Sound = RightClip;
			collectedSound.Channel = "Default";
			collectedItem.OnCollected.AttachedActions.Add(collectedSound);
			
			ActionChangeColliderState collectorColliderState = data.DraggedObj.AddComponent<ActionChangeColliderState>();
			collectorColliderState.TargetObject = data.Collector;
			collectorColliderState.Enabled = false;
			collectedItem.OnCollected.AttachedActions.Add(collectorColliderState);
			
			collectorColliderState = data.DraggedObj.AddComponent<ActionChangeColliderState>();
			collectorColliderState.TargetObject = data.DraggedObj;
			collectorColliderState.Enabled = false;
			collectedItem.OnCollected.AttachedActions.Add(collectorColliderState);
			
			ActionChangeColor disappearObj = data.DraggedObj.AddComponent<ActionChangeColor>();
			disappearObj.TargetObject = data.DraggedObj;
			disappearObj.TargetColor = new Color(1.0f, 1.0f, 1.0f, 0);
			disappearObj.TargetTime = 0.5f;
			ActionChangeActive changeActiveDisappearObj = data.DraggedObj.AddComponent<ActionChangeActive>();
			changeActiveDisappearObj.TargetObject = data.DraggedObj;
			changeActiveDisappearObj.Activate = false;
			// Deactivation is chained to the fade's OnDone, so the dragged object stays until it
			// is fully transparent.
			disappearObj.OnDone.AttachedActions.Add(changeActiveDisappearObj);
			
			ActionChangeColor appearCollector = data.DraggedObj.AddComponent<ActionChangeColor>();
			appearCollector.TargetObject = data.Collector;
			// Full alpha, so the collector fades in to opaque over half a second while the dragged
			// object fades out.
			appearCollector.TargetColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			appearCollector.TargetTime = 0.5f;
			
			collectedItem.OnCollected.AttachedActions.Add(disappearObj);
			collectedItem.OnCollected.AttachedActions.Add(appearCollector);
			
			ActionProgressStep progressStep = data.DraggedObj.AddComponent<ActionProgressStep>();
			collectedItem.OnCollected.AttachedActions.Add(progressStep);

			//If collected enabled -> Bless message
			ActionTellerIcon blessIcon = data.DraggedObj.AddComponent<ActionTellerIcon>();
			collectedItem.OnCollected.AttachedActions.Add(blessIcon);
		}
	}
}
