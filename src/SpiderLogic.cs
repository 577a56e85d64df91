/*
 * Steals a food item. The spider descends to Target over one second and takes the item as its
 * child. It then rises back to its start position carrying the item. Finally it makes the item
 * transparent, unparents it and hands it to GameController through StealEat. A restart stops any
 * move and puts the spider back at its start.
 */
using UnityEngine;

[ComponentDescription(Name = "Spider Logic", WorkingScene = "scene-12")]
public class SpiderLogic : ComponentBase
{
    public Transform Target;
    public EventPoint OnSpawn = new EventPoint();
    public GameObject GameController;

    private Vector3 m_storePosition = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        // Recorded once, this is both the point the spider returns to with an item and where a
        // restart resets it.
        m_storePosition = transform.position;
    }

    private void Steal(GameObject go)
    {
        iTween.MoveTo(gameObject, Utils.Hash(
            "position", Target.position,
            "time", 1f, "easetype", iTween.EaseType.easeOutSine,
            "oncomplete", "OnMoveDownComplete", "oncompletetarget", gameObject, "oncompleteparams", go));
        OnSpawn.Raise(gameObject);
    }

    private void OnMoveDownComplete(GameObject go)
    {
        // Parenting makes the item travel with the spider on the way up.
        go.transform.parent = transform;
        iTween.MoveTo(gameObject, Utils.Hash(
          "position", m_storePosition,
          "time", 1f, "easetype", iTween.EaseType.easeInSine,
          "oncomplete", "OnMoveUpComplete", "oncompletetarget", gameObject, "oncompleteparams", go));
    }

    private void OnMoveUpComplete(GameObject go)
    {
        // The item is hidden before it is handed back, so its jump to the stored position in
        // StealEat is not seen.
        go.GetComponent<exSprite>().color = new Color(1, 1, 1, 0);
        go.transform.parent = null;
        GameController.SendMessage("StealEat", go);
    }

    [GEvents.EventHandler]
    private void OnRestartGame(ActionRestartGame.RestartGame ev)
    {
        iTween.Stop(gameObject);
        transform.position = m_storePosition;
    }
}
