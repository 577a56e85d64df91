/*
 * Checks that AdjustUI sets UIRoot's manualHeight to the screen height, 576 for 1024x576 and 768
 * for 1024x768, one frame after each change.
 */
using UnityEngine;
using Xunit;

public class ScreenFitTests : SceneTest
{
	[Fact]
	public void ScreenFit()
	{
		GameObject wide = Make("UI wide", Vector3.zero, typeof(AdjustUI));
		Screen.SetResolution(1024, 576, false);
		Engine.Step();
		Assert.Equal(576, wide.GetComponent<UIRoot>().manualHeight);

		GameObject square = Make("UI 4:3", Vector3.zero, typeof(AdjustUI));
		Screen.SetResolution(1024, 768, false);
		Engine.Step();
		Assert.Equal(768, square.GetComponent<UIRoot>().manualHeight);
	}
}
