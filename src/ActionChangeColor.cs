using System.Collections;
using UnityEngine;

/// <summary>
/// The sprite's color goes to TargetColor over TargetTime, then OnDone is raised.
/// </summary>
public class ActionChangeColor : ActionBase
{
	public Color TargetColor = Color.white;
	public float TargetTime;
	public EventPoint OnDone = new EventPoint();
	
	protected override void DoActionImpl(GameObject sender)
	{
		StartCoroutine(ChangeColor(Target(sender)));
	}
	
	IEnumerator ChangeColor(GameObject target)
	{
		exSprite sprite = target.GetComponent<exSprite>();
		Color from = sprite.color;
		for(float time = 0; time < TargetTime; time += Time.deltaTime)
		{
			sprite.color = Color.Lerp(from, TargetColor, time / TargetTime);
			yield return null;
		}
		sprite.color = TargetColor;
		OnDone.Raise(target);
	}
}
