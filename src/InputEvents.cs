using UnityEngine;
using GEvents;

/// <summary>
/// Turns the engine's input into touch events with the screen position.
/// </summary>
public class InputEvents : ComponentBase
{
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			TouchStarted started = new TouchStarted();
			started.Position = Input.mousePosition;
			ActionEvent<TouchStarted>.Call(started);
		}
		else if(Input.GetMouseButton(0))
		{
			TouchUpdated updated = new TouchUpdated();
			updated.Position = Input.mousePosition;
			ActionEvent<TouchUpdated>.Call(updated);
		}
		if(Input.GetMouseButtonUp(0))
		{
			TouchEnded ended = new TouchEnded();
			ended.Position = Input.mousePosition;
			ActionEvent<TouchEnded>.Call(ended);
		}
	}
	
	public class TouchStarted : ActionEvent<TouchStarted>
	{
		public Vector3 Position;
	}
	
	public class TouchUpdated : ActionEvent<TouchUpdated>
	{
		public Vector3 Position;
	}
	
	public class TouchEnded : ActionEvent<TouchEnded>
	{
		public Vector3 Position;
	}
}
