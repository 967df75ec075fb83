/*
 * Drives the main tour levels through the Tour helpers and checks what is seen and heard. Tests
 * set Core fields before load, because a level reads them as it starts. They then turn the camera
 * with gaze and let time run, so a held look activates the button in that direction. Button
 * positions are compared in the order buttons() returns them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TourTests : Tour
{
	[Fact]
	public void a_main_level_shows_the_active_scene()
	{
		load("cherryblossom_main_static");

		GameObject sphere = GameObject.Find("Sphere");
		Assert.True(sphere.renderer.enabled);
		Assert.Equal("park", sphere.renderer.material.mainTexture.name);
		near(new Vector3(6000, 6000, 6000), sphere.transform.localScale);
		near(new Vector3(1, 0, 0), sphere.transform.forward);
		Assert.False(GameObject.Find("Plain").renderer.enabled);
		Assert.Equal(70, Camera.main.fieldOfView);
		Assert.True(find<Cardboard>("CardboardMain").VRModeEnabled);
		Assert.True(find<AudioSource>("audio").isPlaying);
		Assert.True(find<AudioSource>("music").isPlaying);

		// home below, the links right and left, the hotspot behind
		Vector3[] expected = { new Vector3(0, -500, 0), new Vector3(500, 0, 0), new Vector3(-500, 0, 0), new Vector3(0, 0, -500) };
		// There are four buttons at 500 units along the axes, and index i must match expected[i].
		Assert.Equal(expected.Length, buttons().Length);
		for (int i = 0; i < expected.Length; i++) {
			near(expected[i], buttons()[i]);
		}
	}

	[Fact]
	public void settings_off_give_single_view_and_no_commentary()
	{
		core.dual_view = false;
		core.audio_commentary = false;
		load("cherryblossom_main_static");

		// Without dual view the field of view is 60 instead of 70, and no "audio" object is made.
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.False(find<Cardboard>("CardboardMain").VRModeEnabled);
		Assert.Null(GameObject.Find("audio"));
	}

	[Fact]
	public void a_cube_scene_puts_each_link_on_four_faces_and_leaving_removes_them_all()
	{
		core.active_cherryblossom_scene_level_id = 2;
		load("cherryblossom_main_static");

		GameObject plain = GameObject.Find("Plain");
		Assert.True(plain.renderer.enabled);
		Assert.Equal("garden", plain.renderer.material.mainTexture.name);
		near(new Vector3(6000, 3000, 6000), plain.transform.localScale);
		Assert.False(GameObject.Find("Sphere").renderer.enabled);
		// Each face point is the previous one turned 90 degrees about the vertical. Button 0 is
		// not a face, so the faces are read from index 1.
		Vector3[] faces = { new Vector3(-350, 0, 700), new Vector3(700, 0, 350), new Vector3(350, 0, -700), new Vector3(-700, 0, -350) };
		Assert.Equal(5, buttons().Length);
		for (int i = 0; i < faces.Length; i++) {
			near(faces[i], buttons()[i + 1]);
		}

		// Yaw -26.57 points at (-350, 0, 700), since atan(350 / 700) is 26.57 degrees. Holding for
		// 2.2 seconds follows that link to scene 1, which has four buttons.
		gaze(-26.57f, 0, 2.2f);

		Assert.Equal(1, core.active_cherryblossom_scene_level_id);
		Assert.Equal(4, buttons().Length);
	}

	[Fact]
	public void gazing_at_a_link_shows_its_title_then_sets_up_the_scene_in_place()
	{
		load("cherryblossom_main_static");

		// Yaw 90 faces the link at (500, 0, 0). One second shows only its caption, and 1.2 more
		// (2.2 in all) switches scenes within the same level.
		gaze(90, 0, 1);
		Assert.Equal("Tea Garden", find<Text>("Caption").text);
		Assert.True(find<Text>("Caption").color.a > 1);

		gaze(90, 0, 1.2f);
		Assert.Equal(2, core.active_cherryblossom_scene_level_id);
		Assert.Equal("cherryblossom_main_static", Application.loadedLevelName);
		Assert.Equal("garden", GameObject.Find("Plain").renderer.material.mainTexture.name);
		Assert.Equal("garden", find<AudioSource>("audio").clip.name);
		Assert.Equal(0, find<Text>("Caption").color.a);

		core.english = false;
		gaze(-26.57f, 0, 1);
		// The Arabic caption is expected with its characters in reverse order.
		Assert.Equal(new string("حديقة أزهار الكرز".Reverse().ToArray()), find<Text>("Caption").text);
	}

	[Fact]
	public void a_movie_scene_plays_in_the_movie_level_and_an_image_scene_leaves_it()
	{
		load("cherryblossom_main_static");

		// Yaw 270 faces the link at (-500, 0, 0). Its movie scene loads a separate level, plays
		// the video looped and changes the music.
		gaze(270, 0, 2.2f);
		Assert.Equal("cherryblossom_main_movie", Application.loadedLevelName);
		Assert.Equal("festival.mp4", GameObject.Find("Sphere").renderer.material.mainTexture.name);
		Assert.Contains("MediaPlayerCtrl.Play(festival.mp4, loop)", Engine.calls);
		Assert.Equal("festival", find<AudioSource>("music").clip.name);

		gaze(180, 0, 2.2f);
		Assert.Equal("cherryblossom_main_static", Application.loadedLevelName);
		Assert.Equal("park", GameObject.Find("Sphere").renderer.material.mainTexture.name);
	}

	[Fact]
	public void commentary_plays_once_per_scene_and_language_while_the_music_carries_on()
	{
		load("cherryblossom_main_static");
		AudioClip music = find<AudioSource>("music").clip;

		// Scene 1's commentary was played at load, so returning to it leaves "audio" silent while
		// the same music clip plays on.
		CherryblossomSceneLevel.go(2);
		CherryblossomSceneLevel.go(1);
		frames();
		Assert.Same(music, find<AudioSource>("music").clip);
		Assert.True(find<AudioSource>("music").isPlaying);
		Assert.False(find<AudioSource>("audio").isPlaying);

		core.english = false;
		// Another language counts as unheard, so scene 2 plays again with its Arabic clip.
		CherryblossomSceneLevel.go(2);
		Assert.Same(Resources.Load("Sounds/scene/audio/arabic/garden"), find<AudioSource>("audio").clip);
		Assert.True(find<AudioSource>("audio").isPlaying);
	}

	[Fact]
	public void gazing_at_a_hotspot_shows_and_plays_it_until_the_scene_is_left()
	{
		load("cherryblossom_main_static");

		// Yaw 180 faces the hotspot at (0, 0, -500). While it plays, the "audio" object is absent.
		gaze(180, 0, 2.2f);
		Text text = find<Text>("Hotspot");
		Assert.Equal("Paper lanterns hang under the trees for the evening festival.", text.text);
		Assert.Equal(1, text.color.a);
		Assert.Equal("lantern", find<RawImage>("Hotspot").texture.name);
		Assert.Same(Resources.Load("Sounds/hotspot/english/lantern"), find<AudioSource>("Hotspot").clip);
		Assert.True(find<AudioSource>("Hotspot").isPlaying);
		Assert.Null(GameObject.Find("audio"));

		// Looking away only fades the text, and the sound stops once the scene is left.
		gaze(0, 0, 2.2f);
		Assert.Equal(0, text.color.a);
		Assert.True(find<AudioSource>("Hotspot").isPlaying);

		CherryblossomSceneLevel.go(2);
		frames();
		Assert.False(find<AudioSource>("Hotspot").isPlaying);
	}

	[Fact]
	public void an_arabic_hotspot_comes_in_lines_with_arabic_audio()
	{
		core.english = false;
		load("cherryblossom_main_static");

		gaze(180, 0, 2.2f);
		Text text = find<Text>("Hotspot");
		Assert.True(text.text.Split('\n').Length > 1);
		Assert.All(text.text.Split('\n'), line => Assert.True(line.Length <= 75));
		Assert.Equal(TextAnchor.UpperRight, text.alignment);
		Assert.Same(Resources.Load("Sounds/hotspot/arabic/lantern"), find<AudioSource>("Hotspot").clip);
	}

	[Fact]
	public void the_home_button_goes_home_or_to_its_scene()
	{
		core.active_cherryblossom_scene_level_id = 2;
		load("cherryblossom_main_static");

		// Pitch -90 looks down at the home button at (0, -500, 0). From scene 2 it returns to
		// scene 1, and from scene 1 it loads the home level.
		gaze(0, -90, 2.2f);
		Assert.Equal(1, core.active_cherryblossom_scene_level_id);
		Assert.Equal("cherryblossom_main_static", Application.loadedLevelName);

		gaze(0, -90, 2.2f);
		Assert.Equal("cherryblossom_home", Application.loadedLevelName);
	}

	[Fact]
	public void a_timeout_goes_to_its_scene_or_home_with_the_defaults()
	{
		core.active_cherryblossom_scene_level_id = 3;
		load("cherryblossom_main_movie");
		// Scene 3 leaves for scene 1 after 31 seconds. Scene 2 is still shown at 59 seconds, but
		// by 61 seconds it has gone home with dual_view back to true.
		Engine.run(31);
		Assert.Equal(1, core.active_cherryblossom_scene_level_id);
		Assert.Equal("cherryblossom_main_static", Application.loadedLevelName);

		load("cherryblossom_home");
		core.active_cherryblossom_scene_level_id = 2;
		core.dual_view = false;
		load("cherryblossom_main_static");
		Engine.run(59);
		Assert.Equal(2, core.active_cherryblossom_scene_level_id);
		Engine.run(2);
		Assert.Equal("cherryblossom_home", Application.loadedLevelName);
		Assert.True(core.dual_view);
	}

	[Fact]
	public void the_head_follows_the_gyro_head_and_the_home_level_turns()
	{
		core.use_our_gyro = true;
		load("cherryblossom_main_static");
		Assert.Same(GameObject.Find("GyroHead").transform, find<CardboardHead>("Head").target);

		// use_our_gyro is still set, yet with gyro off the head has no target.
		core.gyro = false;
		load("cherryblossom_main_static");
		Assert.Null(find<CardboardHead>("Head").target);

		// Only one of the three home loads needs to leave TopRotation turned.
		float[] turns = Enumerable.Range(0, 3).Select(i => {
			load("cherryblossom_home");
			return find<TopRotation>("TopRotation").transform.localRotation.y;
		}).ToArray();
		Assert.Contains(turns, turn => turn != 0);
	}
}
