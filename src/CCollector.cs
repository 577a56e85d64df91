using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A drop target: a dragged item whose uid it holds is collected on it, any other is rejected.
/// </summary>
public class CCollector : ComponentBase
{
	public int ItemUid;
	
	private static readonly List<CCollector> m_collectors = new List<CCollector>();
	
	void Awake()
	{
		m_collectors.Add(this);
	}
	
	void OnDestroy()
	{
		m_collectors.Remove(this);
	}
	
	/// <summary>
	/// The drop target under a world point, or null.
	/// </summary>
	public static CCollector At(Vector3 point)
	{
		return m_collectors.Find(c => CTouchable.IsOn(c.gameObject, point));
	}
}
