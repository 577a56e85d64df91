/*
 * Spawns obstacle copies at random intervals once the opening teller is done, moves each from its
 * birth point to its end point, and destroys it on arrival. Obstacles are drawn in shuffled order
 * without repeats until every entry has been used, then reshuffled. The first spawn also parents
 * the help hand to that obstacle and raises OnShowHelp. A StopGame event ends spawning and
 * disables colliders on Respawn-tagged objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GEvents;

[UserComponent("ПАРАМЕТРЫ КОНТРОЛЛЕРА ПРЕПЯТСТВИЙ")]
[ComponentDescription(Name = "Obstacle Object Logic", WorkingScene = "scene-02")]
public class CObstacleLogicS2 : ComponentBase
{
	[System.Serializable]
	public class ObstacleObjectData
	{
		public GameObject Obj;
		public Transform BirthPoint;
		public Transform EndPoint;
	}
	
	[SerializeField]
	public List<ObstacleObjectData> Obstacles;                      //Препятствия
	public EventPoint OnShowHelp = new EventPoint();
	[UserProperty("Скорость движения")]
	public float MoveSpeed;
	[UserProperty("Частота появления препятствий Max")]
	public float ObstacleFreqMax;
	[UserProperty("Частота появления препятствий Min")]
	public float ObstacleFreqMin;
	public GameObject HelpHand;
	
	private List<int>			m_indexesObstacle = new List<int>();
	private bool				m_gameStopped = false;
	private bool 				m_showHelp;

	void Start () 
	{
		// Builds the list 0..Count-1 and shuffles it; with Count 3 it might become [2,0,1], so
		// Obstacles[2] spawns first.
		for(int i = 0; i < Obstacles.Count; i++)
			m_indexesObstacle.Add(i);
		m_indexesObstacle = Randomizer.PermutateList<int>(m_indexesObstacle);
	}
	
	[EventHandler]
	void OnMashaHided(Page.StartTellerIsDone ev)
	{
		StartCoroutine(WaitForObstacleBirth());
	}
	
	[EventHandler]
	void StopGame(ActionStopGame.StopGame ev)
	{	
		m_gameStopped = true;
		StopAllCoroutines();
		GameObject[] respawnObjects = GameObject.FindGameObjectsWithTag("Respawn");
		foreach(GameObject go in respawnObjects)
		{
			go.collider.enabled = false;
		}
	}
	
	IEnumerator WaitForObstacleBirth()
	{
		// Each wait is a fresh random delay between min and max, and the coroutine restarts
		// itself, so spawning continues until StopGame calls StopAllCoroutines.
		yield return new WaitForSeconds(Random.Range(ObstacleFreqMin, ObstacleFreqMax));
		ObstacleMove();
		StartCoroutine(WaitForObstacleBirth());
	}
	
	void ObstacleMove ()
	{
		// The list is refilled as soon as it empties, so index 0 exists whenever Obstacles is
		// non-empty.
		ObstacleObjectData currentObstacle = Obstacles[m_indexesObstacle[0]];
		GameObject obstacle = (GameObject)(Instantiate(currentObstacle.Obj, currentObstacle.BirthPoint.position, currentObstacle.Obj.transform.rotation));
		iTween.MoveTo(obstacle, Utils.Hash("position", currentObstacle.EndPoint, "speed", MoveSpeed*1050, "easetype", iTween.EaseType.linear, 
											"oncomplete", "OnObstacleMoveComplete","force_ignore_physics", true, "oncompletetarget", gameObject, "oncompleteparams", obstacle));

		m_indexesObstacle.RemoveAt(0);
		if(m_indexesObstacle.Count == 0)
		{
			for(int i = 0; i < Obstacles.Count; i++)
				m_indexesObstacle.Add(i);
			m_indexesObstacle = Randomizer.PermutateList<int>(m_indexesObstacle);
		}
		
		if(! m_showHelp)
		{
			m_showHelp = true;
			HelpHand.transform.parent = obstacle.transform;
			HelpHand.transform.localPosition = new Vector3(0,0,- 1);
			OnShowHelp.Raise(gameObject);
		}
	}
	
	void OnObstacleMoveComplete(GameObject sender)
	{
		Destroy(sender);
	}
}
