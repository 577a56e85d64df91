using System;

/// <summary>
/// The caption of a component for the scene's designer.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class UserComponentAttribute : Attribute
{
	public string Text;

	public UserComponentAttribute(string text)
	{
		Text = text;
	}
}
