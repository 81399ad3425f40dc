using UnityEngine;
using Xunit;

public class ScenarioTests : SceneTest {

	private static float height()
	{
		return GameObject.Find("scenario").transform.position.y;
	}

	[Fact]
	public void scenarioDropsRisesAndSlidesDownAtAMarker()
	{
		run("frames 1", "call scenario activateScenario");
		Assert.Equal(-500, height());

		// Rises in steps of 15, one step past its start height at most.
		run("frames 40");
		Assert.Equal(10, height());

		run("touch scenario markerScenario", "frames 35");
		Assert.Equal(-500, height());

		run("frames 40");
		Assert.Equal(10, height());
	}
}
