using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// The shipped data files, loaded through the game's own readers, against the rules those readers
/// and their callers rest on.
/// </summary>
public class DataTests
{
	static void OnTheMenus()
	{
		GameHarness.Start();
		if (GoGoRescue.game_state != GoGoRescue.GAMESTATE_MENUS)
			GameHarness.ToMainMenu();
	}

	[Fact]
	public void TheConfigFileLoadsWholeWithTheKeysTheGameReads()
	{
		OnTheMenus();
		int count = 0;
		GameHarness.On(() => { GameHarness.Game.loadConfigData("cf.dat"); count = GoGoRescue.properties.Count; });
		// A duplicate key stops the reader, so every key line must arrive.
		int lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cf.dat")).Count(l => l.Split('#')[0].Contains("="));
		Assert.Equal(lines, count);
		foreach (string key in new[] { "MIDlet-Vendor", "MIDlet-Name", "MIDlet-Version", "ZALDELIX-LangList" })
			Assert.NotEqual("", GoGoRescue.getAppProperty(key));
		Assert.True(GoGoRescue.getAppProperty("ZALDELIX-LangList").Split(' ').All(l => Array.IndexOf(BoxALApplication.babble_languages, l) >= 0));
		Assert.Equal("", GoGoRescue.getAppProperty("BetaString"));
		foreach (string key in new[] { "EnableQAMenu", "VideoOnStartup", "VideoInMenuLoop" })
			Assert.Equal("false", GoGoRescue.getAppProperty(key));
	}

	/// <summary>Every splash cf.dat names has an image the game can load.</summary>
	[Fact]
	public void EverySplashNamedInTheConfigHasAnImage()
	{
		GameHarness.Start();
		Assert.NotEqual(0, GoGoRescue.splashTotal);
		for (int i = 0; i < GoGoRescue.splashTotal; i++)
		{
			Image img = Image.createImage(GoGoRescue.splashName[i]);
			Assert.True(img.getWidth() > 0 && img.getHeight() > 0, GoGoRescue.splashName[i]);
		}
	}

	[Fact]
	public void EverySoundLoadsAndPlays()
	{
		OnTheMenus();
		Assert.NotNull(BoxALApplication.iDirectSoundDevice);
		Assert.False(BoxALApplication.iDirectSoundDeviceFail);
		for (int i = 0; i < Game.soundFiles.Length; i++)
		{
			if (Game.soundFiles[i] == null)
				continue;
			Exception e = null;
			GameHarness.On(() =>
			{
				try
				{
					GoGoRescue.PlaySFX(i);
					GoGoRescue.StopSFX(i);
				}
				catch (Exception x)
				{
					e = x;
				}
			});
			Assert.True(e == null, Game.soundFiles[i] + ": " + e);
		}
	}
}
