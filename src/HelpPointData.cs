using UnityEngine;

/// <summary>
/// The points that the help hand shows.
/// </summary>
[System.Serializable]
public class HelpPointData
{
	public Transform[] Points;
	
	public void SetPointPosition(int index, Vector3 position)
	{
		Points[index].position = position;
	}
}
