/*
 * Tests the menu scene through the host. Each test starts from a fresh Menu scene with empty
 * preferences. It stores values through DatabaseHelper and reloads the Menu where a value is read
 * at start. It then checks textures, texts, animations, opened addresses and ad counts.
 */
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	private readonly DatabaseHelper db = new DatabaseHelper();

	private string Texture(string name)
	{
		return Get<GUITexture>(name).texture.name;
	}

	private string Boxes()
	{
		return string.Join(" ", Texture("ManualButton"), Texture("AutoButton"), Texture("SteerButton"), Texture("AccelButton"), Texture("SoundButton"));
	}

	private void OpenSettings()
	{
		Run("touch began SettingButton", "touch ended SettingButton");
	}

	[Fact]
	public void MenuStartShowsStoredSensitivityAndScalesTexts()
	{
		// With no stored sensitivity, valueText shows 50 %.
		Assert.Equal("50 %", Get<GUIText>("valueText").text);
		for (int i = 0; i < 4; i++)
			Assert.Equal(48, Get<GUIText>("menuText" + i).fontSize);
		Assert.Equal(64, Get<GUIText>("loadingText").fontSize);

		db.setSensitivity(37);
		Run("load Menu");
		Assert.Equal("37 %", Get<GUIText>("valueText").text);
	}

	[Fact]
	public void PlayFiresOnlyWhenTheTouchEndsOverIt()
	{
		GUIText loading = Get<GUIText>("loadingText");
		Run("touch began PlayButton");
		Assert.Equal("PlayButton_pressed", Texture("PlayButton"));
		// (1000, 600) lies outside every button, so moving there brings back the idle texture and
		// ending the touch there does not leave the Menu.
		Run("touch moved 1000 600");
		Assert.Equal("PlayButton_idle", Texture("PlayButton"));
		Run("touch ended 1000 600");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(loading.enabled);

		// Both touches hit the centre of PlayButton, (110, 70).
		Run("touch began PlayButton", "touch ended PlayButton");
		Assert.True(loading.enabled);
		Assert.Equal("PlayGame", Application.loadedLevelName);
		// Going to PlayGame counts exactly one AdMob ad.
		Assert.Equal(1, AdManager.adMobAds);
		Assert.NotNull(host.Find("Sedan"));
	}

	[Fact]
	public void RateAndMoreOpenTheStoreAddresses()
	{
		Run("touch began RateButton", "touch ended RateButton");
		Assert.Equal(db.getAppUrl(), Application.openedURL);
		Run("touch began MoreButton", "touch ended MoreButton");
		Assert.Equal(db.getAccountUrl(), Application.openedURL);
	}

	[Fact]
	public void SettingsShowTheStoredModeControlAndSound()
	{
		OpenSettings();
		Assert.Equal("setting_window", Get<Animation>("SettingWindow").played);
		// With empty preferences, Manual and Steer are checked and sound is on.
		Assert.Equal("checked unchecked checked unchecked sound_on", Boxes());

		db.setSetting("Auto");
		db.setControl("Accel");
		db.setSoundState("Silent");
		Run("load Menu");
		OpenSettings();
		Assert.Equal("unchecked checked unchecked checked sound_off", Boxes());
	}

	[Fact]
	public void CheckBoxesAndSoundButtonStoreTheirState()
	{
		AudioSource audio = Get<AudioSource>("MenuControl");
		Run("touch began AutoButton", "touch began AccelButton");
		Assert.Equal("unchecked checked unchecked checked sound_on", Boxes());
		Assert.Equal("Auto Accel", db.getSetting() + " " + db.getControl());
		Run("touch began ManualButton", "touch began SteerButton");
		Assert.Equal("checked unchecked checked unchecked sound_on", Boxes());
		Assert.Equal("Manual Steer", db.getSetting() + " " + db.getControl());

		Run("touch began SoundButton");
		Assert.Equal("sound_off", Texture("SoundButton"));
		Assert.Equal("Silent", db.getSoundState());
		// While sound is Silent, touching a box adds no shot; once it is Normal again, the next
		// touch adds exactly one.
		int shots = audio.shots;
		Run("touch began AutoButton");
		Assert.Equal(shots, audio.shots);
		Run("touch began SoundButton");
		Assert.Equal("Normal", db.getSoundState());
		Run("touch began AutoButton");
		Assert.Equal(shots + 1, audio.shots);
	}

	[Fact]
	public void SensitivityStepsWithinBoundsAndIsStoredOnlyBySave()
	{
		db.setSensitivity(100);
		Run("load Menu");
		OpenSettings();
		// Twelve frames held at 100 % leave it at 100 %.
		Run("touch stationary PositiveButton 12");
		Assert.Equal("100 %", Get<GUIText>("valueText").text);

		db.setSensitivity(0);
		Run("load Menu");
		OpenSettings();
		Run("touch stationary NegativeButton 6");
		Assert.Equal("0 %", Get<GUIText>("valueText").text);
		// Six frames held from 0 % raise it only to 1 %, and the reload below shows 0 % again
		// because nothing was saved.
		Run("touch stationary PositiveButton 6");
		Assert.Equal("1 %", Get<GUIText>("valueText").text);
		Run("load Menu");
		Assert.Equal("0 %", Get<GUIText>("valueText").text);

		OpenSettings();
		// Starting from the stored 0 %, this press shows 2 % after the reload, which proves
		// SaveButton stored the value.
		Run("touch began PositiveButton", "touch stationary PositiveButton 12", "touch ended PositiveButton", "touch began SaveButton", "touch ended SaveButton");
		Assert.Equal("setting_back", Get<Animation>("SettingWindow").played);
		Run("load Menu");
		Assert.Equal("2 %", Get<GUIText>("valueText").text);
	}

	[Fact]
	public void EscapeQuitsOnlyWhileSettingsAreClosed()
	{
		OpenSettings();
		Run("escape");
		Assert.False(Application.quit);
		Run("touch began SaveButton", "touch ended SaveButton", "escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void EditorClicksFireButtonsAndToggleCheckBoxes()
	{
		// Replaces the host built by HostTest with one on the editor platform, so mouse commands
		// drive the buttons.
		host = new Program(true);
		Run("mouse down RateButton", "mouse up RateButton");
		Assert.Equal(db.getAppUrl(), Application.openedURL);
		Run("mouse down AutoButton");
		Assert.Equal("checked", Texture("AutoButton"));
		Assert.Equal("Auto", db.getSetting());
	}

	[Fact]
	public void PlayButtonGrowsOnlyWhileTheFingerIsOverIt()
	{
		Transform play = Get<Transform>("PlayButton");
		Run("touch began PlayButton");
		Assert.Equal(new Vector3(1.2f, 1.2f, 1), play.localScale);
		Run("touch moved 1000 600");
		Assert.Equal(new Vector3(1, 1, 1), play.localScale);
		// The scale stays 1 even after the finger returns over the button.
		Run("touch moved PlayButton", "touch ended PlayButton");
		Assert.Equal(new Vector3(1, 1, 1), play.localScale);
	}
}
