/*
 * Checks that Escape pauses the game and opens the pause screen, and that closing the screen keeps
 * the game paused until it has shrunk.
 */
using UnityEngine;
using Xunit;

public class TPauseTests : SceneTest {

	[Fact]
	public void escapePausesAndTheScreenClosesBeforeTheGameResumes()
	{
		EngineController engine = find<EngineController>("engine");
		run("frames 1", "key Escape", "frames 1");
		Assert.True(engine.isPauseGame);

		run("frames 20");
		Assert.InRange(scale("pause"), 1, 1.05f);
		Assert.Equal(360, GameObject.Find("pause").transform.rotation.eulerAngles.z);

		// Closing takes more than 19 frames, and isPauseGame stays set until the scale reaches
		// zero.
		run("call pause setDisactivatePauseScreen", "frames 19");
		Assert.True(scale("pause") > 0);
		Assert.True(engine.isPauseGame);

		run("frames 3");
		Assert.True(scale("pause") <= 0);
		Assert.False(engine.isPauseGame);
	}
}
