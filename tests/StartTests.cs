/*
 * Loads the home level once and checks what its start-up leaves behind: crash reporting started,
 * the screen kept awake, the scene and link data loaded, the music chosen and the info button
 * wired.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class StartTests : Tour
{
	[Fact]
	public void the_first_level_starts_core_with_crash_reporting_and_the_tour_data()
	{
		// Set to zero first, so the NeverSleep check can pass only if loading the level sets it.
		Screen.sleepTimeout = 0;

		load("cherryblossom_home");

		Assert.Contains("com.rollbar.android.Rollbar.init(com.unity3d.player.UnityPlayer.currentActivity, YOUR_ROLLBAR_ACCESS_TOKEN, production)", Engine.calls);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(3, DataManager.get_instance().scene_levels.Count);
		Assert.Equal(5, DataManager.get_instance().link_levels.Count);
		Assert.Equal("Tea Garden", DataManager.get_instance().scene_levels[1].title);
		Assert.Equal("spring", find<AudioSource>("music").clip.name);

		// the hotspot's Arabic text is prepared in lines
		FieldInfo arabic = typeof(CherryblossomLinkLevel).GetField("text_arabic_expanded", BindingFlags.NonPublic | BindingFlags.Instance);
		// The private field is read through reflection, and a line break in it shows the text was
		// wrapped.
		Assert.Contains("\n", (string)arabic.GetValue(DataManager.get_instance().link_levels[2]));

		// the events are registered
		click("on_info");
		Assert.Equal("cherryblossom_info", Application.loadedLevelName);
	}
}
