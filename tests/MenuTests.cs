/*
 * Drives the splash and main menu through typed commands. It checks the loading percent and its
 * ad, panel switching, the exit prompt, the sound pref, store links and free drive. It also checks
 * the back key, which first shows the StartApp ad and then quits.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Splash()
	{
		var early = Do("wait 2");
		// Two of the splash bar's 3 seconds have passed, and no ad is asked for yet.
		Assert.Contains("percent: 67%", early);
		Assert.DoesNotContain("StartApp splash asked for", early);
		var late = Do("wait 1.2");
		Assert.Contains("StartApp splash asked for", late);
		Assert.Contains("percent: 100%", late);
		Assert.Contains("scene MainMenu", late);
	}

	[Fact]
	public void MenuPanels()
	{
		PlayerPrefs.SetInt("Just", 1);
		Open(1);
		Changes("click Play", "+LevelPanal", "+backbutton", "-play_panal");
		Changes("click ToShopPanel_Day", "+DayPanal", "-LevelPanal");
		Changes("click BackToStageButton_Day", "+LevelPanal", "-DayPanal");
		Changes("click ToShopPanel_Night", "+NightPanal", "-LevelPanal");
		Changes("click BackToStageButton_Night", "+LevelPanal", "-NightPanal");
		Changes("click ToShopPanel_Rain", "+RainPanal", "-LevelPanal");
		Changes("click BackToMainMenu_Menu", "+LevelPanal", "-backbutton", "-RainPanal");
		Changes("click BackToMainMenu", "+play_panal", "-LevelPanal");
		Changes("click Shop", "+garage", "+garageBackButton", "-play_panal");
		Changes("click BacktoStage", "+LevelPanal", "-garage");
		Changes("click PlayShop", "+loadingscreenbg", "+progbar", "+sliderText", "-backToStageButton");
		// OnBack shows Title and writes Just = 0, which the panel clicks before it leave
		// unchanged.
		Changes("click OnBack", "+Title", "Just = 0");
	}

	[Fact]
	public void BackFromAGame()
	{
		PlayerPrefs.SetInt("Just", 1);
		Open(2);
		// Pausing a stage, going to the menu and running a few frames lands on LevelPanal rather
		// than play_panal.
		Do("click OnPause", "click OnMenu", "wait 0.1");
		Assert.True(Shown("LevelPanal"));
		Assert.False(Shown("play_panal"));
		Assert.Equal(0, PlayerPrefs.GetInt("BackFromGame"));
		Assert.False(Shown("Title"));
	}

	[Fact]
	public void ExitPrompt()
	{
		Open(1);
		Changes("click FaceBookButton", "+ExitPanel");
		Changes("click OnNo", "-ExitPanel");
		Do("click OnYes");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void SoundToggle()
	{
		Open(1);
		Changes("click OnSoundOff", "+SoundOn", "-SoundOff", "SoundValue = 0");
		Assert.Equal(0, AudioListener.volume);
		Changes("click OnSoundOn", "+SoundOff", "-SoundOn", "SoundValue = 1");
		Assert.Equal(1, AudioListener.volume);
		Do("click OnSoundOff");
		// The volume is reset by hand to show that reopening the menu restores it from the stored
		// SoundValue.
		AudioListener.volume = 1;
		Open(1);
		Assert.True(Shown("SoundOn"));
		Assert.False(Shown("SoundOff"));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void StoreLinks()
	{
		Open(1);
		Assert.Contains(Do("click MoreGames"), line => line.StartsWith("OpenURL https://play.google.com/store/apps/developer?id="));
		Assert.Contains(Do("click RateUs"), line => line.StartsWith("OpenURL https://play.google.com/store/apps/details?id="));
	}

	[Fact]
	public void FreeDrive()
	{
		Open(1);
		Assert.Contains("scene SimpleTown", Do("click LevelPlay", "wait 0.1"));
	}

	[Fact]
	public void BackKey()
	{
		Open(1);
		Assert.Contains("StartApp ad shown on back (StartAppBackPlugin)", Do("key escape"));
		Assert.False(Engine.Quit);
		// The first escape used up the loaded StartApp ad. With none left, the second escape
		// quits.
		Do("key escape");
		Assert.True(Engine.Quit);
	}
}
