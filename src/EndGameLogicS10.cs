/*
 * Starts two path tweens when the scene begins, moving BlueBeard and Girl along their own waypoint
 * paths at fixed speeds. A separate event is raised as each one arrives. The girl is also mirrored
 * on arrival, and both paths are drawn as editor gizmos.
 */
using UnityEngine;

[ComponentDescription(Name = "End Game Logic", WorkingScene = "scene-10")]
public class EndGameLogicS10 : ComponentBase
{
	public EventPoint OnBlueBeardComplete = new EventPoint();
	public EventPoint OnGirlComplete = new EventPoint();
	public GameObject BlueBeard;
	public GameObject Girl;
	public Transform[] Path_BlueBeard;
	public Transform[] Path_Girl;

	void Start ()
	{
		iTween.MoveTo(BlueBeard, Utils.Hash("path", Path_BlueBeard, "movetopath", false, "speed", 157.5f, "easetype", iTween.EaseType.linear, 
											"oncomplete", "OnBlueBeardMoveComplete","force_ignore_physics", true, "oncompletetarget", gameObject));
		iTween.MoveTo(Girl, Utils.Hash("path", Path_Girl, "movetopath", false, "speed", 262.5f, "easetype", iTween.EaseType.linear, 
											"oncomplete", "OnGirlMoveComplete","force_ignore_physics", true, "oncompletetarget", gameObject));
	}
	
	void OnBlueBeardMoveComplete()
	{
		OnBlueBeardComplete.Raise(gameObject);
	}
	void OnGirlMoveComplete()
	{
		Vector3 scale = Girl.transform.localScale;
		// Negating the x scale mirrors her horizontally, so she faces the other way after the
		// walk.
		scale.x = -scale.x;
		Girl.transform.localScale = scale;
		OnGirlComplete.Raise(gameObject);
	}
	
	void OnDrawGizmos()
	{
		iTween.DrawPathGizmos(Path_BlueBeard, Color.red);
		iTween.DrawPathGizmos(Path_Girl, Color.blue);
	}
}
