using System;

/// <summary>
/// The caption of a field for the scene's designer.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class UserPropertyAttribute : Attribute
{
	public string Text;

	public UserPropertyAttribute(string text)
	{
		Text = text;
	}
}
