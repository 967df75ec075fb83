using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Tour
{
	static void toggle(string name, bool on)
	{
		find<Toggle>(name).isOn = on;
		find<UIEventListener>(name).on_toggle();
	}

	static void execute(string event_name)
	{
		EventManager.get_instance().execute(event_name);
		frames();
	}

	[Fact]
	public void the_menus_go_to_their_levels()
	{
		load("cherryblossom_home");
		click("on_info");
		Assert.Equal("cherryblossom_info", Application.loadedLevelName);
		click("on_home");
		click("on_feedback");
		Assert.Equal("cherryblossom_feedback", Application.loadedLevelName);
		click("on_home");
		click("on_begin");
		click("on_main");
		Assert.Equal("cherryblossom_main_static", Application.loadedLevelName);

		execute("on_begin");
		core.active_cherryblossom_scene_level_id = 3;
		click("on_main");
		Assert.Equal("cherryblossom_main_movie", Application.loadedLevelName);
		execute("on_begin");
		Assert.Contains("MediaPlayerCtrl.UnLoad(festival.mp4)", Engine.calls);
		Assert.Equal("cherryblossom_begin", Application.loadedLevelName);

		click("on_home");
		Assert.Equal(1, core.active_cherryblossom_scene_level_id);
		Assert.Equal("cherryblossom_home", Application.loadedLevelName);
		Assert.Equal("spring", find<AudioSource>("music").clip.name);
	}

	[Fact]
	public void the_toggles_show_and_set_the_settings()
	{
		core.gyro = false;
		load("cherryblossom_info");
		Assert.False(find<Toggle>("on_gyro").isOn);
		Assert.True(find<Toggle>("on_dualview").isOn);
		Assert.True(find<Toggle>("on_english").isOn);
		Assert.False(find<Toggle>("on_arabic").isOn);

		toggle("on_arabic", true);
		Assert.False(core.english);
		Assert.False(find<Toggle>("on_english").isOn);
		toggle("on_english", true);
		Assert.True(core.english);
		Assert.False(find<Toggle>("on_arabic").isOn);

		toggle("on_dualview", false);
		toggle("on_audio_commentary", false);
		toggle("on_gyro", true);
		Assert.False(core.dual_view);
		Assert.False(core.audio_commentary);
		Assert.True(core.gyro);
	}

	[Fact]
	public void sharing_asks_the_phone()
	{
		load("cherryblossom_home");
		click("on_share");
		click("on_like");
		click("on_rate");
		click("on_about");

		Assert.Contains("android.content.Intent.setType(text/plain)", Engine.calls);
		Assert.Contains("android.content.Intent.setAction(android.content.Intent.ACTION_SEND)", Engine.calls);
		Assert.Contains("android.content.Intent.putExtra(android.intent.extra.TEXT, Cherry Blossom VR Cardboard: http://goo.gl/eFHMDN)", Engine.calls);
		Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent.createChooser(android.content.Intent, Select application))", Engine.calls);
		Assert.Contains("android.content.Intent.setData(android.net.Uri.parse(fb://page/YOUR_FACEBOOK_PAGE_ID))", Engine.calls);
		Assert.Contains("android.content.Intent.setAction(android.content.Intent.ACTION_VIEW)", Engine.calls);
		Assert.Contains("android.content.Intent.setData(android.net.Uri.parse(market://details?id=com.elravex.cherryblossom))", Engine.calls);
		Assert.Contains("Application.OpenURL(http://www.elravex.example/)", Engine.calls);
	}

	[Fact]
	public void feedback_is_reported_then_shown()
	{
		load("cherryblossom_feedback");
		Assert.Null(GameObject.Find("loading"));

		click("on_feedback_send");
		Assert.DoesNotContain(Engine.calls, call => call.Contains("reportMessage"));
		Assert.NotNull(GameObject.Find("on_feedback_send"));

		find<Text>("feedback_text").text = "Lovely blossoms";
		click("on_feedback_send");
		Assert.Contains("com.rollbar.android.Rollbar.reportMessage(com.elravex.cherryblossom:Lovely blossoms, info)", Engine.calls);
		Assert.NotNull(GameObject.Find("loading"));
		Assert.Null(GameObject.Find("on_feedback_send"));

		Engine.run(1.1f);
		Assert.Equal("cherryblossom_feedback_completed", Application.loadedLevelName);
		Assert.Equal("Lovely blossoms", find<Text>("feedback_result_text").text);
	}

	[Fact]
	public void events_and_elapsed_time_are_logged_as_screens()
	{
		load("cherryblossom_info");
		Assert.DoesNotContain(Engine.calls, call => call.Contains("_start"));

		toggle("on_gyro", false);
		toggle("on_dualview", false);
		Assert.Contains("GoogleAnalytics.LogScreen(on_gyro/False)", Engine.calls);
		Assert.Contains("GoogleAnalytics.LogScreen(on_dualview/False)", Engine.calls);

		Engine.run(5.1f);
		Assert.Contains("GoogleAnalytics.LogScreen(cherryblossom_info_5)", Engine.calls);
		Engine.run(65);
		Assert.Contains("GoogleAnalytics.LogScreen(cherryblossom_info_60)", Engine.calls);
		Assert.DoesNotContain("GoogleAnalytics.LogScreen(cherryblossom_info_65)", Engine.calls);
		Engine.run(50);
		Assert.Contains("GoogleAnalytics.LogScreen(cherryblossom_info_120)", Engine.calls);
	}

	[Fact]
	public void the_intent_helpers_build_their_intents()
	{
		Intent.ShareTextTwitter("hi & bye #1", "a?b=c");
		Assert.Contains("android.net.Uri.parse(http://www.twitter.com/intent/tweet?url=a%3Fb%3Dc&hashtags=&text=hi%20%26%20bye%20%231)", Engine.calls);
		Intent.ShareTextFacebook("hi");
		Assert.Contains(Engine.calls, call => call.StartsWith("android.net.Uri.parse(https://www.facebook.com/dialog/feed?"));
		Intent.SendExplicit("com.example.app", "hi");
		Assert.Contains("android.content.Intent.setPackage(com.example.app)", Engine.calls);
		Intent.OpenGallery();
		Assert.Contains("android.content.Intent.setType(video/*)", Engine.calls);
		Assert.Contains("android.content.Intent.setAction(android.content.Intent.ACTION_PICK)", Engine.calls);

		Intent.ShareCapture("hi");
		string capture = Engine.calls.Find(call => call.StartsWith("Application.CaptureScreenshot(capture-"));
		string file = capture.Substring("Application.CaptureScreenshot(".Length).TrimEnd(')');
		Assert.Contains("android.content.Intent.putExtra(android.intent.extra.STREAM, android.net.Uri.parse(file://" + Application.persistentDataPath + "/" + file + "))", Engine.calls);
		Assert.Contains("android.content.Intent.setType(image/png)", Engine.calls);
	}

	[Fact]
	public void the_trial_screens_send_intents_and_messages()
	{
		load("IntentUsage");
		Assert.Equal(new[] { "[SendImage]", "[Twitter]", "[Facebook]" }, Engine.gui_labels);
		foreach (string button in new[] { "SendImage", "Twitter", "Facebook" }) {
			Engine.pressed = button;
			frames();
		}
		Assert.Contains("Application.CaptureScreenshot(capture.png)", Engine.calls);
		Assert.Contains("android.content.Intent.putExtra(android.intent.extra.TEXT, Hi)", Engine.calls);
		Assert.Contains(Engine.calls, call => call.StartsWith("android.net.Uri.parse(http://www.twitter.com/intent/tweet?url=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.brainwave&hashtags=&text=I%27m%20ranked"));
		Assert.Contains(Engine.calls, call => call.StartsWith("android.net.Uri.parse(https://www.facebook.com/dialog/feed?"));

		load("RollbarTest");
		find<Text>("InputText").text = "hello";
		find<RollbarTest>("RollbarTest").on_send();
		Assert.Contains("com.rollbar.android.Rollbar.reportMessage(com.example.intent_plugin:hello, info)", Engine.calls);
	}

	[Fact]
	public void the_prototype_label_is_drawn_and_quitting_releases_the_movie()
	{
		load("cherryblossom_home");
		Assert.Contains("Development version\nNOT FOR PUBLISH", Engine.gui_labels);

		core.active_cherryblossom_scene_level_id = 3;
		load("cherryblossom_main_movie");
		Engine.quit();
		Assert.Contains("MediaPlayerCtrl.UnLoad(festival.mp4)", Engine.calls);
	}
}
