// Stand-in for the iTween plug-in (not the plug-in): a small tweening replacement written from the
// calls of the scripts. A tween is a component on the tweened object, moved on by its Update;
// callbacks go by SendMessage to their targets (by default the tweened object).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutQuad,
		easeOutSine,
		easeInSine,
		easeInOutQuad
	}

	Hashtable m_args;
	Vector3[] m_points;
	Vector3 m_startAngles, m_amount;
	float m_from, m_to, m_time, m_elapsed;
	bool m_value, m_stopped;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args);
		Vector3 from = target.transform.position;
		if (args["path"] is Transform[] path) {
			tween.m_points = path.Select(t => t.position).ToArray();
			if (!args.ContainsKey("movetopath") || (bool)args["movetopath"])
				tween.m_points = new[] { from }.Concat(tween.m_points).ToArray();
		}
		else {
			object to = args["position"];
			tween.m_points = new[] { from, to is Transform t ? t.position : (Vector3)to };
		}
		target.transform.position = tween.m_points[0];
		if (args.ContainsKey("speed"))
			tween.m_time = tween.Length() / Convert.ToSingle(args["speed"]);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args);
		tween.m_value = true;
		tween.m_from = Convert.ToSingle(args["from"]);
		tween.m_to = Convert.ToSingle(args["to"]);
	}

	// amount: full turns about each axis.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args);
		tween.m_startAngles = target.transform.eulerAngles;
		tween.m_amount = (Vector3)args["amount"] * 360;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) {
			tween.m_stopped = true;
			Destroy(tween);
		}
	}

	/// <summary>
	/// Draws nothing, whereas iTween draws the path as gizmos in the editor.
	/// </summary>
	public static void DrawPathGizmos(Transform[] path, Color color)
	{
	}

	static iTween Launch(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.m_args = args;
		tween.m_time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		return tween;
	}

	float Length()
	{
		float length = 0;
		for (int i = 1; i < m_points.Length; i++)
			length += Vector3.Distance(m_points[i - 1], m_points[i]);
		return length;
	}

	void Update()
	{
		if (m_stopped)
			return;
		m_elapsed += Time.deltaTime;
		float t = m_time <= 0 ? 1 : Math.Min(m_elapsed / m_time, 1);
		// With no easetype given, this stub eases by easeOutQuad, whereas iTween's default is
		// easeOutExpo.
		float e = Ease(m_args.ContainsKey("easetype") ? (EaseType)m_args["easetype"] : EaseType.easeOutQuad, t);
		object update = null;
		if (m_value)
			update = m_from + (m_to - m_from) * e;
		else if (m_points != null)
			transform.position = Along(e * Length());
		else
			transform.eulerAngles = m_startAngles + m_amount * e;
		Send("onupdate", update ?? m_args["onupdateparams"]);
		if (t >= 1) {
			m_stopped = true;
			Destroy(this);
			Send("oncomplete", m_args["oncompleteparams"]);
		}
	}

	/// <summary>
	/// Moves along straight segments between the points, whereas iTween follows a curve through
	/// them.
	/// </summary>
	Vector3 Along(float distance)
	{
		for (int i = 1; i < m_points.Length; i++) {
			float d = Vector3.Distance(m_points[i - 1], m_points[i]);
			if (distance <= d || i == m_points.Length - 1)
				return d == 0 ? m_points[i] : Vector3.Lerp(m_points[i - 1], m_points[i], Math.Min(distance / d, 1));
			distance -= d;
		}
		return m_points[0];
	}

	void Send(string key, object value)
	{
		if (!(m_args[key] is string method))
			return;
		GameObject target = m_args[key + "target"] as GameObject ?? gameObject;
		if (target != null)
			target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}

	static float Ease(EaseType type, float t)
	{
		switch (type) {
		case EaseType.easeOutQuad: return t * (2 - t);
		case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
		case EaseType.easeInSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
		case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
		default: return t;
		}
	}
}
