/*
 * Checks two rules of the GEvents events: a required event raised with no handler logs an error
 * naming it, and a ProgressTextHelper answers the GetProgressInfo function event only while its
 * object lives.
 */
using UnityEngine;
using Xunit;

public class EventRulesTests : SceneTest
{
	[Fact]
	public void RequiredEventWithoutHandlerIsAnError()
	{
		Make("Arrow", Vector3.zero, typeof(ActionDoArrow)).GetComponent<ActionDoArrow>().DoAction(null);
		Assert.Contains("Error: No handler for the required event DoArrow", Engine.Log);
	}

	[Fact]
	public void HandlersAnswerUntilDestroyed()
	{
		GameObject progress = Make("Progress", Vector3.zero, typeof(ProgressTextHelper));
		ActionProgressStep step = Make("Step", Vector3.zero, typeof(ActionProgressStep)).GetComponent<ActionProgressStep>();
		Engine.Step();
		step.DoAction(null);
		step.DoAction(null);
		Assert.Equal(2, GEvents.FuncEvent<ProgressTextHelper.GetProgressInfo, ProgressTextHelper.ProgressInfo>.Call().Processed);
		Assert.Equal("2", progress.GetComponent<UILabel>().text);
		Object.Destroy(progress);
		// With no handler left, Call gives null instead of a progress info.
		Assert.Null(GEvents.FuncEvent<ProgressTextHelper.GetProgressInfo, ProgressTextHelper.ProgressInfo>.Call());
	}
}
