namespace GEvents
{
	public enum HandlerRequirementType
	{
		Optional,
		Required
	}
}
