using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void MenuStartShowsStoredSensitivityAndScalesTexts()
	{
		Assert.Equal("50 %", Get<GUIText>("valueText").text);
		for (int i = 0; i < 4; i++)
			Assert.Equal(48, Get<GUIText>("menuText" + i).fontSize);
		Assert.Equal(64, Get<GUIText>("loadingText").fontSize);

		new DatabaseHelper().setSensitivity(37);
		Run("load Menu");
		Assert.Equal("37 %", Get<GUIText>("valueText").text);
	}
}
