/*
 * Turns each listed food object into a draggable collectible at startup by adding components and
 * wiring actions to their events. A touch plays the touch clip. Starting a return plays the return
 * clip and shows a Wrong teller icon. Collection plays the right clip, shows a Good icon, fades
 * the object out, deactivates it once the fade is done, and advances progress. A rejection plays
 * the wrong clip.
 */
using UnityEngine;

public class EatAutoConstructor : MonoBehaviour 
{
	[System.Serializable]
	public class EatData
	{
		public string ItemUID;
		public GameObject Obj;
	}
	
	public EatData[] Eats;
	public string TouchClip;
	public string ReturnClip;
	public string RightClip;
	public string WrongClip;

	// Use this for initialization
	void Start () 
	{
		foreach(var data in Eats)
		{
			// Components are added rather than looked up, so each Eats entry needs its own object;
			// listing one object twice would give it a second set of handlers.
			CTouchable touchable = data.Obj.AddComponent<CTouchable>();
			
			ActionPlaySound2 touchSound = data.Obj.AddComponent<ActionPlaySound2>();
			touchSound.Sound = TouchClip;
			touchSound.Channel = "Default";
			touchable.OnTouch.AttachedActions.Add(touchSound);
			
			CCollectedItem collectedItem = data.Obj.AddComponent<CCollectedItem>();
			collectedItem.AllowDrag = true;
			collectedItem.IsBadItem = false;
			collectedItem.ReturnToStartPosition = true;
			collectedItem.PlaceNearCameraOnCollected = false;
			collectedItem.AllowUnCollect = false;
			collectedItem.ItemUid = ItemsClass.GetItemUid(data.ItemUID);
			
			// При возвращении проигрываем возвращающий звук
			ActionPlaySound2 returnSound = data.Obj.AddComponent<ActionPlaySound2>();
			returnSound.Sound = ReturnClip;
			returnSound.Channel = "Default";
			collectedItem.OnReturnStart.AttachedActions.Add(returnSound);
			
			// И включаем teller
			ActionTellerIcon waitForReturnHelp = data.Obj.AddComponent<ActionTellerIcon>();
			waitForReturnHelp.ActionType = TellerIcon.IconActionType.Wrong;
			collectedItem.OnReturnStart.AttachedActions.Add(waitForReturnHelp);
			
			ActionPlaySound2 collectedSound = data.Obj.AddComponent<ActionPlaySound2>();
			collectedSound.Sound = RightClip;
			collectedSound.Channel = "Default";
			collectedItem.OnCollected.AttachedActions.Add(collectedSound);
			
			// После сбора помедленно изчезающий объект - его выключаем
			ActionTellerIcon rightHelp = data.Obj.AddComponent<ActionTellerIcon>();
			rightHelp.ActionType = TellerIcon.IconActionType.Good;
			collectedItem.OnCollected.AttachedActions.Add(rightHelp);
			
			ActionChangeColor disappearObj = data.Obj.AddComponent<ActionChangeColor>();
			disappearObj.TargetObject = data.Obj;
			// White with zero alpha keeps the color and drives only the transparency to 0, over
			// 0.25 seconds.
			disappearObj.TargetColor = new Color(1.0f, 1.0f, 1.0f, 0);
			disappearObj.TargetTime = 0.25f;
			ActionChangeActive changeActiveDisappearObj = data.Obj.AddComponent<ActionChangeActive>();
			changeActiveDisappearObj.TargetObject = data.Obj;
			changeActiveDisappearObj.Activate = false;
			// Deactivation hangs off the fade's OnDone, not off OnCollected, so the object stays
			// visible until the fade finishes.
			disappearObj.OnDone.AttachedActions.Add(changeActiveDisappearObj);
			collectedItem.OnCollected.AttachedActions.Add(disappearObj);

			ActionProgressStep progressStep = data.Obj.AddComponent<ActionProgressStep>();
			collectedItem.OnCollected.AttachedActions.Add(progressStep);
			
			// В случае ошибки - проигрываем - неверный звук
			ActionPlaySound2 rejectedSound = data.Obj.AddComponent<ActionPlaySound2>();
			rejectedSound.Sound = WrongClip;
			rejectedSound.Channel = "Default";
			collectedItem.OnRejected.AttachedActions.Add(rejectedSound);
		}
	}
}
