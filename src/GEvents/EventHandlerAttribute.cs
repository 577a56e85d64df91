using System;

namespace GEvents
{
	/// <summary>
	/// Marks a method that handles the event of its one parameter's type; AutoSubscriber
	/// subscribes it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class EventHandlerAttribute : Attribute
	{
	}
}
