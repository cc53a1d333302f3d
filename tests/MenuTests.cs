using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Route1IsReachedByClicksFromTheMenu()
	{
		using var p = new Play();
		p.Click(p.Menu.playR).Do("click 250 390", "frames 1");
		Assert.Contains("scene r1l1", p.Out);
		Assert.Equal(1, main_menu.level_no);
	}
}
