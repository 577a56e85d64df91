namespace GEvents
{
	/// <summary>
	/// An event that tells its handlers something: class MyEvent : ActionEvent&lt;MyEvent&gt;.
	/// </summary>
	public class ActionEvent<T> where T : ActionEvent<T>
	{
		/// <summary>
		/// Runs every subscribed handler of T.
		/// </summary>
		public static void Call(T ev)
		{
			EventHandlers.Call(ev);
		}
	}
}
