/*
 * Pins down edge cases behind the menus and stages. Unlock only grows when the played level
 * reaches the stored count. Each loading bar asks for its ad once. Time-up and the fifth hit fail
 * only once. Parking at 5 km/h doesn't finish.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void UnlockGrowsOnlyAtOrPastTheStoredCount()
	{
		PlayerPrefs.SetInt("un_lock", 3);
		PlayerPrefs.SetInt("level", 2);
		Open(2);
		// Level 2 with un_lock 3 finishes but leaves un_lock at 3. Level 3 then raises it to 4.
		Do("park", "wait 2.1");
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(3, PlayerPrefs.GetInt("un_lock"));

		PlayerPrefs.SetInt("level", 3);
		Open(2);
		Do("park", "wait 2.1");
		Assert.Equal(4, PlayerPrefs.GetInt("un_lock"));
	}

	[Fact]
	public void EachBarAsksForItsAdOnce()
	{
		// Four seconds covers the 3 s splash bar, then the 4 s and 5 s bars follow, and then the 6
		// s wait covers the 5 s next bar.
		Assert.Single(Do("wait 4"), "StartApp splash asked for");
		Do("click level_1");
		Assert.Single(Do("wait 5"), "AdMob interstitial asked for");
		Do("click Restart");
		Assert.Single(Do("wait 5"), "Heyzap interstitial asked for");
		Do("click next_level_Day");
		Assert.Single(Do("wait 6"), line => line.Contains("AppLovin") || line.Contains("Unity Ads"));
	}

	[Fact]
	public void TimerFailsOnce()
	{
		Open(2);
		// Disabling PanalManager stops its Update, so only Timer's own countdown runs here.
		Script<PanalManager>("PanalManager").enabled = false;
		Script<Timer>("Timer").gameTimer = 1;
		Do("wait 1.1");
		Assert.True(Shown("TimeUp"));
		// TimeUp is hidden by hand. Staying hidden a second later shows the timer doesn't raise it
		// again.
		Program.Named("TimeUp").SetActive(false);
		Do("wait 1");
		Assert.False(Shown("TimeUp"));
	}

	[Fact]
	public void HitsPastFiveDoNotFailAgain()
	{
		Open(2);
		Do("hit", "hit", "hit", "hit", "hit", "wait 2.1");
		Assert.True(Shown("LevelFailed"));
		Program.Named("LevelFailed").SetActive(false);
		Do("hit", "wait 2.1");
		Assert.False(Shown("LevelFailed"));
	}

	[Fact]
	public void ExactlyFiveKmhDoesNotFinish()
	{
		Open(2);
		// The 0.1 s wait lets the car controller's Update turn the velocity into a speed of 5 km/h
		// before the park.
		Do("drive 5", "wait 0.1", "park", "wait 2.1");
		Assert.True(Shown("StartPoint"));
		Assert.False(Shown("LevelComplete"));
		Assert.False(Script<Rigidbody>("mainCar").isKinematic);
	}
}
