/*
 * Checks the level-select screen. It covers which level overlays stay up for the stored unlock
 * counts, that a covered button refuses clicks, and that starting or advancing a level stores it
 * and loads the right scene.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests : GameTest
{
	[Fact]
	public void LevelLocks()
	{
		PlayerPrefs.SetInt("un_lock_Night", 4);
		Open(1);
		Assert.Equal(1, PlayerPrefs.GetInt("un_lock"));
		Assert.Equal(1, PlayerPrefs.GetInt("un_lock_Rain"));
		Assert.True(Shown("load_2"));
		Assert.True(Shown("Rain_load_2"));
		// With un_lock_Night at 4, Night_load_4 is hidden and Night_load_5 is shown, so the click
		// on Nightlevel_5 is refused.
		Assert.False(Shown("Night_load_4"));
		Assert.True(Shown("Night_load_5"));
		Assert.Equal(new[] { "locked" }, Do("click Nightlevel_5"));
		Assert.False(PlayerPrefs.HasKey("level"));
	}

	[Fact]
	public void StartALevel()
	{
		PlayerPrefs.SetInt("un_lock_Rain", 3);
		Open(1);
		Do("click Play", "click ToShopPanel_Rain");
		Changes("click Rainlevel_3", "+loading", "-RainPanal", "level = 3");
		LoadsPastFortyPercent("AdMob interstitial asked for", "Stage_3");
		Assert.True(Shown("level_3"));
	}

	[Fact]
	public void NextLevel()
	{
		PlayerPrefs.SetInt("level", 3);
		Open(2);
		Do("click next_level_Day");
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		// Six seconds covers the 5 s next-level bar and the load of MainMenu.
		var menu = Do("wait 6");
		Assert.Contains(menu, line => line.Contains("AppLovin") || line.Contains("Unity Ads"));
		Assert.Contains("levelNext = 2", menu);
		Assert.Contains("scene MainMenu", menu);
		Assert.True(Shown("DayPanal"));
		Assert.False(Shown("LevelPanal"));
	}
}
