using System.Collections.Generic;
using UnityEngine;

public static class Randomizer
{
	/// <summary>
	/// The same items in random order, in a new list.
	/// </summary>
	public static List<T> PermutateList<T>(List<T> items)
	{
		List<T> result = new List<T>(items);
		for(int i = result.Count - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			T item = result[i];
			result[i] = result[j];
			result[j] = item;
		}
		return result;
	}
}
