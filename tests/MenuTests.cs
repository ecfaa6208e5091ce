/*
 * Drives the menu through Program.Setup and Program.Enter and checks what it logs, its sound icon
 * and the quit flag. The constructor sends console output, where the stubs' Debug.Log writes, into
 * log, and stores Soundset as 0 before building a menu. PlayerPrefs, Time, Input, the quit flag
 * and the coroutine list are static, so they carry over between tests run in one process.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	const string storePage = "https://play.google.com/store/apps/details?id=com.example.bikemenu";
	StringWriter log = new StringWriter();
	menu_manager menu;

	public MenuTests()
	{
		Console.SetOut(log);
		PlayerPrefs.SetFloat("Soundset", 0);
		menu = Program.Setup();
	}

	string Icon => menu.soundBtn.GetComponent<Image>().sprite.name;

	void AssertInOrder(params string[] lines)
	{
		int at = 0;
		foreach (string line in lines)
		{
			// Each search starts at the previous match, not after it, so order is checked but a
			// repeated line can match the same text twice.
			at = log.ToString().IndexOf(line, at);
			Assert.True(at >= 0, line);
		}
	}

	[Fact]
	public void SoundIconShowsStoredSettingAndToggles()
	{
		PlayerPrefs.SetFloat("Soundset", 1);
		menu = Program.Setup();
		AssertInOrder("sound value :1");
		Assert.Equal("sound_on", Icon);
		Program.Enter(menu, "soundBtn");
		Assert.Equal("sound_off", Icon);
	}

	[Fact]
	public void EscapeQuits()
	{
		Program.Enter(menu, "Escape");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void PlayShowsAdThenLoadsGamePlay()
	{
		Program.Enter(menu, "playBtn");
		AssertInOrder("Interstitial ad", "loading sound plays", "scene GamePlay", "loadingPanel shown", "value 0.5", "value 1", "GamePlay loaded");
	}

	[Fact]
	public void SelectBikeLoadsAfterTheWait()
	{
		float clicked = Time.time;
		menu.OnButtonClick(new GameObject("selectBikeBtn"));
		// Steps frames by hand until the select_menu scene is logged, so the check can see the
		// wait passed on the stub's fixed clock.
		while (MonoBehaviour.coroutinesRunning && !log.ToString().Contains("select_menu"))
		{
			menu.RunFrame();
		}
		AssertInOrder("Interstitial ad", "scene select_menu");
		Assert.True(Time.time > clicked + 0.1f);
	}

	[Fact]
	public void MusicButtonsSwap()
	{
		Program.Enter(menu, "MusicOFF");
		Program.Enter(menu, "MusicON");
		AssertInOrder("MusicOFF hidden", "MusicON shown", "MusicON hidden", "MusicOFF shown");
	}

	[Fact]
	public void ShareSendsStoreLink()
	{
		Program.Enter(menu, "shareBtn");
		AssertInOrder("setAction(android.content.Intent.ACTION_SEND)", "text/plain", "Owsome", "link \n" + storePage, "startActivity(android.content.Intent.createChooser(android.content.Intent, Share Via))");
	}

	[Fact]
	public void RateOpensStorePage()
	{
		Program.Enter(menu, "rateBtn");
		AssertInOrder("URL " + storePage);
	}

	[Fact]
	public void OnlyStoredOneIsOn()
	{
		PlayerPrefs.SetFloat("Soundset", 0.5f);
		menu = Program.Setup();
		Assert.Equal("sound_off", Icon);
		Program.Enter(menu, "soundBtn");
		Assert.Equal("sound_on", Icon);
	}

	[Fact]
	public void UnknownButtonOnlyClicks()
	{
		log.GetStringBuilder().Clear();
		Program.Enter(menu, "unknownBtn");
		// Splitting on the newline leaves an empty string after the final line, so these two lines
		// are the whole output.
		Assert.Equal(new[] { "click sound plays", "Sound icon: sound_off", "" }, log.ToString().Split(Environment.NewLine));
	}
}
