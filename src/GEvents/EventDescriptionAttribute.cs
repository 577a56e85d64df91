using System;

namespace GEvents
{
	/// <summary>
	/// Describes an event class; calling a Required event that nobody handles is an error.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class EventDescriptionAttribute : Attribute
	{
		public HandlerRequirementType HandlerRequirement = HandlerRequirementType.Optional;
	}
}
