using UnityEngine;
using Xunit;

public class SmallBehaviourTests : GameTest
{
	[Fact]
	public void AShotAtTheFirewallLowersItsBarByOneNotBelowZero ()
	{
		ProgressBar bar = null;
		Arena (() => {
			GameObject firewall = Levels.Solid ("Firewall", -3, 0);
			firewall.AddComponent<Firewall> ();
			bar = Levels.Bar (firewall.transform);
			bar.enabled = false;
			bar.barDisplay = 5;
		});
		Point (-3, 0);
		Host.Frame (KeyCode.Mouse1);
		Host.Frames (30);
		Assert.Equal (4f, bar.barDisplay);
		Assert.True (GameObject.Find ("ProjectilePlayer(Clone)") == null);
		bar.barDisplay = 0;
		Host.Frame (KeyCode.Mouse1);
		Host.Frames (30);
		Assert.Equal (0f, bar.barDisplay);
	}
}
