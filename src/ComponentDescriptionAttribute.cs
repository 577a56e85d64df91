using System;

/// <summary>
/// Names a component and the scene it works in.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ComponentDescriptionAttribute : Attribute
{
	public string Name;
	public string WorkingScene;
}
