using UnityEngine.UI;
using Xunit;

public class ArchiviementControlTests : SceneTest {

	[Fact]
	public void scoreOver40000UnlocksTrophyAndSavesIt()
	{
		run("set panelArchiviement score 50000", "frames 20");

		Assert.Equal("earn 40000 points", find<Text>("popUpArchiviement").text);
		Assert.Equal(1, scale("popUpArchiviement"), 3);
		Assert.True(saved()[5]);
	}
}
