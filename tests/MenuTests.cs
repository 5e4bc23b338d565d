/*
 * Drives the main menu through UnityPlayer commands (a frame, screen clicks, level loads) and
 * checks the GUI draws, the output log's lines for opened URLs, played sounds and quitting, and
 * the sound state read from the PlayerPrefs file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuDrawsTitleButtonsAndSoundToggleWithTheirArt()
	{
		Run("frames 1");
		// The draw list keeps call order, so the sound toggle has to be drawn before the title art
		// and the three buttons.
		Assert.Equal(new[] { "toggle btnSound", "texture Title", "button Playpressd", "button btnMoreApps", "button exit2pre" }, GUI.draws.Select(d => d.kind + " " + d.texture));
	}

	[Fact]
	public void PlayShowsTheLoadingScreenAndAsksForModeSelection()
	{
		Run("frames 1", "click 100 200");
		Assert.NotNull(Drawn("LoadingBg"));
		Assert.Contains(GUI.draws, d => d.text == "Loading...");
		Assert.Equal("ModeSelectin", Application.loadedLevelName);
	}

	[Fact]
	public void MoreAppsOpensTheStorePageAndClicksOnlyWithSoundStatusTrue()
	{
		Run("frames 1", "click 200 380");
		Assert.Contains("url opened: https://play.google.com/store/apps/dev?id=DEVELOPER_ID", Output.ToString());
		Assert.DoesNotContain("sound played", Output.ToString());
		// Each test has its own PlayerPrefs file, so writing "Sound Status=True" here is what lets
		// the next click play the button sound; the earlier click played nothing.
		File.WriteAllText(PlayerPrefs.FilePath, "Sound Status=True\n");
		Run("click 200 380");
		Assert.Contains("sound played: btn_click", Output.ToString());
	}

	[Fact]
	public void ExitAsksToQuit()
	{
		Run("frames 1", "click 250 550");
		Assert.Contains("quit", Output.ToString());
	}

	[Fact]
	public void SoundToggleOffPausesAudioInTheMenuAndTheRace()
	{
		File.WriteAllText(PlayerPrefs.FilePath, "Sound Status=True\n");
		// The click at 1180 530 turns sound off, so More Apps still opens the URL but plays no
		// click sound; a second toggle brings the sound back.
		Run("frames 1", "click 1180 530", "click 200 380");
		Assert.False(GameControl.GetInstance().VolumeOn);
		Assert.True(AudioListener.pause);
		Assert.Contains("url opened:", Output.ToString());
		Assert.DoesNotContain("sound played", Output.ToString());
		Run("click 1180 530", "click 200 380");
		Assert.Contains("sound played: btn_click", Output.ToString());
		// Audio stays paused after loading the race, but reloading the menu sets VolumeOn back to
		// true and unpauses it.
		Run("click 1180 530", "load Standard", "frames 2");
		Assert.True(AudioListener.pause);
		Run("load Menu", "frames 2");
		Assert.True(GameControl.GetInstance().VolumeOn);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ClickOffEveryButtonChangesNothing()
	{
		Run("frames 1", "click 700 650", "frames 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(GameControl.GetInstance().VolumeOn);
		// The output holds only the menu's load line, so the off-button click opened no URL,
		// played no sound and did not quit.
		Assert.Equal("level loaded: Menu", Output.ToString().Trim());
	}
}
