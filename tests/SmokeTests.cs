using Xunit;

public class SmokeTests : GameTest
{
	[Fact]
	public void A_line_that_names_no_object_says_so()
	{
		var lines = Run("click No Such Object", "tap Nowhere");
		Assert.Equal(2, lines.Count);
		Assert.All(lines, l => Assert.Contains("no object named", l));
	}
}
