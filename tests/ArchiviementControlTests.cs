/*
 * Drives the trophy panel through host commands and checks what it shows and what it saves. Each
 * test starts from a fresh scene with an empty save folder. It sets fields on the engine or the
 * panel, runs frames, then reads the row texts, the sprites, the scales and the saved trophy
 * flags.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArchiviementControlTests : SceneTest {

	private static string firstRows = "play the game for 5 minutes|view ads video at least once|complete first 3 levels never die|destroy 20 enemys never die";

	private static string rows()
	{
		return text("txtArch1") + "|" + text("txtArch2") + "|" + text("txtArch3") + "|" + text("txtArch4");
	}

	private static string rowSprites()
	{
		string names = "";
		for (int i = 1; i <= 4; i++)
			names += find<Image>("imtTrophie" + i).sprite + " ";
		return names.Trim();
	}

	private static void scrollTo(int step)
	{
		// Step divided by 14 maps steps 0 to 14 onto the scrollbar's range 0 to 1; step 13 gives
		// about 0.929, written with a dot so the host's parser reads it.
		run("set Scrollbar value " + (step / 14f).ToString(CultureInfo.InvariantCulture), "frames 1");
	}

	[Fact]
	public void scoreOver40000UnlocksTrophyAndSavesIt()
	{
		// Twenty frames give the popup time to reach full size.
		run("set panelArchiviement score 50000", "frames 20");

		Assert.Equal("earn 40000 points", text("popUpArchiviement"));
		Assert.Equal(1, scale("popUpArchiviement"), 3);
		// The saved flag at index 5 belongs to the 40000-point trophy.
		Assert.True(saved()[5]);
	}

	[Fact]
	public void listShowsSavedStatusesAndRedrawsFromTheTop()
	{
		run("frames 1");
		Assert.Equal(new bool[15], saved());

		saveTrophy(0);
		// The rebuilt panel runs Start again on the next frame and shows the status from the file
		// written just above.
		Host.buildScene();
		run("frames 1");
		Assert.Equal(firstRows, rows());
		Assert.Equal("unlocked locked locked locked", rowSprites());

		// An unlock while the list is scrolled redraws it from the first trophy.
		scrollTo(13);
		scrollTo(12);
		run("set panelArchiviement isADSvideoView true", "frames 1");
		Assert.Equal(firstRows, rows());
		Assert.Equal("unlocked unlocked locked locked", rowSprites());
		scrollTo(13);
		Assert.StartsWith("view ads video at least once|", rows());
	}

	[Fact]
	public void scrollingMovesTheRowsOneTrophyAStep()
	{
		run("frames 1");
		scrollTo(13);
		Assert.Equal("view ads video at least once|complete first 3 levels never die|destroy 20 enemys never die|destroy 10 obstacles with shield", rows());

		for (int step = 12; step >= 0; step--)
			scrollTo(step);
		Assert.StartsWith("complete 14 levels never die|?????|", rows());
	}

	[Fact]
	public void gameOversCountLivesThenOfferTheAdRetryEachRound()
	{
		for (int round = 0; round < 2; round++) {
			// The game over that offered the ad counts toward the next round.
			for (int lives = 5 - round; lives >= 1; lives--) {
				run("set engine showGameOver true", "frames 1");
				Assert.Equal("Game Over \nlives left " + lives, text("txtGameOver"));
				Assert.Equal(1, scale("btnRetry"));
				Assert.Equal(0, scale("btnVideoReward"));
				run("set engine showGameOver false", "frames 1");
			}

			run("set engine showGameOver true", "frames 1");
			Assert.Equal(0, scale("btnRetry"));
			Assert.Equal("Game Over \n watch video to retry!", text("txtGameOver"));
			Assert.Equal("ADS Retry", text("btnRetry"));
			Assert.True(find<TapController>("tapUI").isActivateADSReward);
			Assert.Equal(1, scale("btnVideoReward"));
			// The ad offer also raises the popup with a warning text and the warning sprite.
			Assert.Equal("video not disponible retry!", text("popUpArchiviement"));
			Assert.Equal("warning", find<Image>("imgTrop").sprite.name);

			run("set engine showGameOver false", "frames 1");
			Assert.Equal("Game Over", text("txtGameOver"));
		}
	}

	[Fact]
	public void neverDieTrophiesNeedARunWithoutGameOver()
	{
		// A game over sets the enemy count back to zero, so 19 kills cannot be carried over to
		// reach 20.
		run("set panelArchiviement enemyDestroyed 19", "set engine showGameOver true", "frames 1");
		Assert.Equal(0, find<ArchiviementControl>("panelArchiviement").enemyDestroyed);

		run("set engine showGameOver false", "set engine level 3", "set panelArchiviement session1Complete true", "frames 2");
		bool[] trophies = saved();
		Assert.False(trophies[2]);
		Assert.True(trophies[6]);
		Assert.False(trophies[10]);
	}

	[Fact]
	public void playTimeCountsOnlyWhileAGameRuns()
	{
		ArchiviementControl control = find<ArchiviementControl>("panelArchiviement");
		run("frames 60");
		Assert.Equal(0, control.timeToPlayInSecond);

		run("set engine startGame true", "frames 60");
		// Sixty frames of 1/60 second count as one second only after startGame is set; the game
		// over below stops the count.
		Assert.Equal(1, control.timeToPlayInSecond, 3);

		run("set engine showGameOver true", "frames 60");
		Assert.Equal(1, control.timeToPlayInSecond, 3);
	}

	[Fact]
	public void unlockedTrophyShowsNoPopupAgain()
	{
		saveTrophy(5);
		run("set panelArchiviement score 50000", "frames 20");

		Assert.Equal(0, scale("popUpArchiviement"));
	}
}
