/*
 * Checks the popup's timing at 60 frames a second: it is at full size by frame 12, still full at
 * frame 292 and shrunk to zero by frame 322.
 */
using Xunit;

public class PopUpArchiviementTests : SceneTest {

	[Fact]
	public void popupGrowsStaysFiveSecondsAndShrinks()
	{
		run("set panelArchiviement score 50000", "frames 12");
		Assert.Equal(1, scale("popUpArchiviement"), 3);

		run("frames 280");
		Assert.Equal(1, scale("popUpArchiviement"), 3);

		run("frames 30");
		Assert.Equal(0, scale("popUpArchiviement"), 3);
	}
}
