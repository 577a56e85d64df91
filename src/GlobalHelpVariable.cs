/*
 * Singleton flag recording whether the help hint has already been shown.
 */
using UnityEngine;

public class GlobalHelpVariable : Singleton<GlobalHelpVariable> 
{
	public bool isShow;
}
