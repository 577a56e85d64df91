using UnityEngine;
using Xunit;

public class RateButtonTests : SceneTest
{
	[Fact]
	public void RateButton()
	{
		Engine.SetNetwork(false);
		GameObject button = Make("Rate", Vector3.zero, typeof(Collider), typeof(AutoSubscriber), typeof(ButtonDoRate));
		Engine.Step();
		Assert.False(button.collider.enabled);

		// The network comes back, but the address can't be read.
		GameInfo info = Singleton<GameInfo>.Instance;
		string url = info.SettingsUrl;
		info.SettingsUrl = "file:///nowhere/GameSettings.txt";
		Engine.SetNetwork(true);
		Engine.Step();
		Assert.False(button.collider.enabled);
		Assert.Equal(2, Engine.Log.FindAll(l => l.StartsWith("Game settings not loaded")).Count);

		Engine.SetNetwork(false);
		Engine.Step();
		info.SettingsUrl = url;
		Engine.SetNetwork(true);
		Engine.Step();
		Assert.True(info.GameSettingsIsReady);
		Assert.True(button.collider.enabled);
	}
}
