/*
 * Checks that a sound with ID 1 plays the half-second shot clip and then removes its object, while
 * ID 0 plays nothing and stays.
 */
using UnityEngine;
using Xunit;

public class SoundEffectEngineTests : SceneTest {

	[Fact]
	public void soundPlaysItsClipOnceThenRemovesItsObject()
	{
		run("frames 1");
		Assert.Equal("shot", find<AudioSource>("sound").clip.name);

		run("frames 25");
		Assert.NotNull(GameObject.Find("sound"));

		run("frames 10");
		Assert.Null(GameObject.Find("sound"));
	}

	[Fact]
	public void soundWithIdZeroPlaysNothingAndStays()
	{
		run("set sound ID 0", "frames 60");

		Assert.Null(find<AudioSource>("sound").clip);
	}
}
