/*
 * On start, turns each direct child of this object into a draggable food item by adding touch,
 * collect and return behaviour built from chained actions. The actions send HoldEat,
 * EatReturnAfterHold and EatEating back to this object, so whatever handles those messages here
 * learns when an item is touched, rejected or eaten.
 */
using UnityEngine;

public class EatAutoConstructorS12 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Only direct children are visited, and each gets its own set of components, so
        // grandchildren stay unwired.
        foreach (Transform eat in gameObject.transform) {
            // Touching an item sends HoldEat to this object and plays the touch sound.
            CTouchable touch = eat.gameObject.AddComponent<CTouchable>();
            ActionUnityMessage unitymessage = eat.gameObject.AddComponent<ActionUnityMessage>();
            unitymessage.TargetObject = gameObject;
            unitymessage.MethodName = "HoldEat";
            touch.OnTouch.AttachedActions.Add(unitymessage);
            ActionPlaySound2 sound = eat.gameObject.AddComponent<ActionPlaySound2>();
            sound.Sound = "Touch";
            sound.Channel = "Default";
            touch.OnTouch.AttachedActions.Add(sound);

            // A wrong drop sends the item back to where it started and leaves it free to be picked
            // up again.
            CCollectedItem item = eat.gameObject.AddComponent<CCollectedItem>();
            item.AllowDrag = true;
            item.IsBadItem = false;
            item.ReturnToStartPosition = true;
            item.PlaceNearCameraOnCollected = false;
            item.AllowUnCollect = true;
            item.ItemUid = ItemsClass.GetItemUid("EAT");

            // A rejected drop plays Return and shows the wrong icon when it starts returning.
            sound = eat.gameObject.AddComponent<ActionPlaySound2>();
            sound.Sound = "Return";
            sound.Channel = "Default";
            item.OnReturnStart.AttachedActions.Add(sound);
            // When it finishes returning, EatReturnAfterHold is sent with the child itself as the
            // parameter. RequireReceiver makes a missing handler an error instead of a silent
            // drop.
            unitymessage = eat.gameObject.AddComponent<ActionUnityMessage>();
            unitymessage.TargetObject = gameObject;
            unitymessage.MethodName = "EatReturnAfterHold";
            unitymessage.ParamType = ActionUnityMessage.ParameterType.Object;
            unitymessage.ObjectParam = eat.gameObject;
            unitymessage.Options = SendMessageOptions.RequireReceiver;
            item.OnReturnEnd.AttachedActions.Add(unitymessage);
            ActionTellerIcon icon = eat.gameObject.AddComponent<ActionTellerIcon>();
            icon.ActionType = TellerIcon.IconActionType.Wrong;
            item.OnReturnStart.AttachedActions.Add(icon);

            // A successful collect plays Right and shows the good icon.
            sound = eat.gameObject.AddComponent<ActionPlaySound2>();
            sound.Sound = "Right";
            sound.Channel = "Default";
            item.OnCollected.AttachedActions.Add(sound);
            icon = eat.gameObject.AddComponent<ActionTellerIcon>();
            icon.ActionType = TellerIcon.IconActionType.Good;
            item.OnCollected.AttachedActions.Add(icon);
            // The item then fades to fully transparent over 0.25 s, and the fade's OnDone chain
            // deactivates it only after the fade ends.
            ActionChangeColor change = eat.gameObject.AddComponent<ActionChangeColor>();
            change.TargetObject = eat.gameObject;
            change.TargetColor = new Color(1, 1, 1, 0);
            change.TargetTime = 0.25f;
            ActionChangeActive active = eat.gameObject.AddComponent<ActionChangeActive>();
            active.TargetObject = eat.gameObject;
            active.Activate = false;
            change.OnDone.AttachedActions.Add(active);
            item.OnCollected.AttachedActions.Add(change);
            // The collect also advances progress by one step and tells this object EatEating with
            // the item.
            ActionProgressStep progress = eat.gameObject.AddComponent<ActionProgressStep>();
            item.OnCollected.AttachedActions.Add(progress);
            unitymessage = eat.gameObject.AddComponent<ActionUnityMessage>();
            unitymessage.TargetObject = gameObject;
            unitymessage.MethodName = "EatEating";
            unitymessage.ParamType = ActionUnityMessage.ParameterType.Object;
            unitymessage.ObjectParam = eat.gameObject;
            unitymessage.Options = SendMessageOptions.RequireReceiver;
            item.OnCollected.AttachedActions.Add(unitymessage);
        }
    }
}
