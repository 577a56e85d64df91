/*
 * Spawns a stream of objects for each SimpleObjects entry. After DelayStart, an entry instantiates
 * a random prefab from its list at BirthPoint, tweens it to EndPoint, and schedules the next spawn
 * Frequency seconds later. Arrivals come back to this component, which destroys them. StopGame
 * sets each entry's stop flag and destroys every Simple-tagged object.
 */
using UnityEngine;
using System.Collections;
using GEvents;

[RequireComponent(typeof(AutoSubscriber))]
public class SimpleObjectController : MonoBehaviour
{	
	[System.Serializable]
	public class SimpleObjectData
	{
		public GameObject[] Objects;
		public float MoveSpeed;
		public float DelayStart;
		public float Frequency;
		public Transform BirthPoint;
		public Transform EndPoint;
		
		private bool  m_stopGame;
		private GameObject  m_Root;
		
	    public void Init(GameObject root)
		{
			m_Root = root;
			// The data class is not a MonoBehaviour, so its coroutine runs on the root's first
			// MonoBehaviour.
			m_Root.GetComponent<MonoBehaviour>().StartCoroutine(WaitForNextObject(DelayStart));
		}
		
		public void Stop()
		{
			m_stopGame = true;
		}
		
		IEnumerator WaitForNextObject(float time)
		{
			yield return new WaitForSeconds(time);
			// The stop flag is checked after the wait, so a pending spawn is dropped even if its
			// coroutine is still alive.
			if(! m_stopGame)
			{
				GenerateObject();
			}
		}
		
		void GenerateObject()
		{
			GameObject newObj = Objects[Mathf.RoundToInt(Random.Range(0f, Objects.Length-1))];
			GameObject obj = (GameObject)Object.Instantiate(newObj, BirthPoint.position, newObj.transform.rotation);
			obj.SetActive(true);
			iTween.MoveTo(obj, Utils.Hash("position", EndPoint.position, "speed", MoveSpeed*1050, "easetype", iTween.EaseType.linear, 
											"oncomplete", "OnObjectMoveComplete","force_ignore_physics", true, "oncompletetarget", m_Root, "oncompleteparams", obj));
			obj.SetActive(true);
			m_Root.GetComponent<MonoBehaviour>().StartCoroutine(WaitForNextObject(Frequency));
		}
	}
	
	public SimpleObjectData[] SimpleObjects;
	
	void Start () 
	{
		foreach(var data in SimpleObjects)
		{
			data.Init(gameObject);
		}
	}
	
	void OnObjectMoveComplete(GameObject go)
	{
		Destroy(go);
	}
	
	[EventHandler]
	void OnStopGame(ActionStopGame.StopGame ev)
	{	
		StopAllCoroutines();
		foreach(var data in SimpleObjects)
		{
			data.Stop();
		}
		GameObject[] objs = GameObject.FindGameObjectsWithTag("Simple");
		foreach(GameObject go in objs)
			Destroy(go);
	}
}
