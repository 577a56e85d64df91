namespace GEvents
{
	/// <summary>
	/// An event that asks its handler: TResponse Handler(TRequest request).
	/// </summary>
	public class FuncEvent<TRequest, TResponse> where TRequest : new()
	{
		public static TResponse Call()
		{
			object answer = EventHandlers.Call(new TRequest());
			return answer is TResponse ? (TResponse)answer : default(TResponse);
		}
	}
}
