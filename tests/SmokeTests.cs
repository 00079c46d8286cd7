using Xunit;

public class SmokeTests : Play
{
	[Fact]
	public void MenuSanPlayReachesGunSelection ()
	{
		Load ("Menu_San");
		Press ("Menu_New.Play");
		Assert.Equal ("GunSelection_San", Scene);
	}
}
