/*
 * Checks that EndGameLogicS10 walks Blue Beard and the girl along their own paths and fires a
 * completion event for each when it reaches its last point.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WalkHomeTests : SceneTest
{
	[Fact]
	public void WalkHome()
	{
		GameObject blueBeard = Make("Blue Beard", new Vector3(-500, 0));
		GameObject girl = Make("Girl", new Vector3(-500, 0));
		EndGameLogicS10 logic = Make("End Game", Vector3.zero).AddComponent<EndGameLogicS10>();
		logic.BlueBeard = blueBeard;
		logic.Girl = girl;
		// 315 units each: Blue Beard walks 2 s, the girl 1.2 s.
		logic.Path_BlueBeard = new[] { 0, 315 }.Select(x => Make("p", new Vector3(x, 0)).transform).ToArray();
		logic.Path_Girl = new[] { 0, 200, 315 }.Select(x => Make("p", new Vector3(x, 0)).transform).ToArray();
		Probe blueBeardDone = Watch(logic.OnBlueBeardComplete), girlDone = Watch(logic.OnGirlComplete);

		// After the first frame the girl has been moved from -500 to the first point of her path.
		Engine.Step();
		Assert.Equal(0, girl.transform.position.x, 0);
		Engine.Run(1.1f);
		Assert.Equal(0, girlDone.Count);
		Engine.Run(0.2f);
		// The girl finishes between 1.1 and 1.3 s, at x 315, and ends with localScale x at -1.
		Assert.Equal(1, girlDone.Count);
		Assert.Equal(315, girl.transform.position.x, 1);
		Assert.Equal(-1, girl.transform.localScale.x);
		Engine.Run(0.6f);
		Assert.Equal(0, blueBeardDone.Count);
		Engine.Run(0.2f);
		// Blue Beard finishes between 1.9 and 2.1 s, at the end of his path.
		Assert.Equal(1, blueBeardDone.Count);
		Assert.Equal(315, blueBeard.transform.position.x, 1);
	}
}
