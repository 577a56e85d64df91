using System;
using System.Collections;
using UnityEngine;

public static class Utils
{
	/// <summary>
	/// A Hashtable of key, value, key, value...
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}
	
	/// <summary>
	/// Runs the action after a delay, as a coroutine of owner, so owner's StopAllCoroutines
	/// cancels it.
	/// </summary>
	public static void DoWithDelay(MonoBehaviour owner, float seconds, Action action)
	{
		owner.StartCoroutine(Delay(seconds, action));
	}
	
	static IEnumerator Delay(float seconds, Action action)
	{
		yield return new WaitForSeconds(seconds);
		action();
	}
}
