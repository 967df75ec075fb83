/*
 * Holds one scene level's data and runs its lifetime: static go and go_home destroy the active
 * level, switch Core's active id and raise an event, while init builds the surface, camera,
 * commentary, music, timeout and home button, then the level's links. The active level is the
 * scene_levels entry matching Core's active id, and on_update must run each frame for the timeout
 * to fire.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

public class CherryblossomSceneLevel {
	public int	 cherryblossom_scene_level_id;
	public string   title;
	public string   title_arabic;
	public string   image;
	public string   music;
	public string   audio;
	public string   type;
	public string   geometry;
	public float	width;
	public float	height;
	public float	offset;
	public float	timeout;
	public int	timeout_scene_level_id;
	public bool     loop;
	public float	u_count;
	public float	v_count;
	public int	home;

	public float fov_dual;
	public float fov_single;

	GameObject audio_object;
	GameObject home_object;

	bool is_timeout;
	int  start_time;

	/// <summary>
	/// Static, so it outlives levels: a recorded path is skipped by init_audio until
	/// clear_played_audios runs, making each commentary play once.
	/// </summary>
	public static List<String> played_audios = new List<String>();

	public static void clear_played_audios()
	{
		played_audios.Clear ();
	}

	public static CherryblossomSceneLevel get_active()
	{
		return DataManager.get_instance().scene_levels.
			FirstOrDefault (d => d.cherryblossom_scene_level_id ==  Core.get_instance().active_cherryblossom_scene_level_id );
	}

	/// <summary>
	/// Destroys the current level while get_active still finds it, then switches the id; to must
	/// match a scene_levels entry. Image levels raise on_link, others on_main.
	/// </summary>
	public static void go(int to)
	{

		CherryblossomSceneLevel scene_level_active = CherryblossomSceneLevel.get_active ();
		scene_level_active.destroy ();

		Core.get_instance ().active_cherryblossom_scene_level_id = to;
		CherryblossomSceneLevel active = DataManager.get_instance().scene_levels.
			FirstOrDefault (s => s.cherryblossom_scene_level_id == to);

		if (active.type == "image") {
			EventManager.get_instance().execute ("on_link");
		} else {
			EventManager.get_instance().execute ("on_main");
		}
	}

	public static void go_home()
	{
		CherryblossomSceneLevel scene_level_active = CherryblossomSceneLevel.get_active ();
		scene_level_active.destroy ();
		EventManager.get_instance().execute ("on_home");
	}

	public void init()
	{
		init_background();

		init_links ();
	}


	public void init_background()
	{
		// && binds tighter than ||: on_main is raised with this level only for an image level in
		// the movie scene or a movie level in the static scene.
		if(type == "image" && Application.loadedLevelName == "cherryblossom_main_movie" || 
			type == "movie" && Application.loadedLevelName == "cherryblossom_main_static")
		{
			EventManager.get_instance().execute ("on_main", this);
		}

		init_geometry ();
		init_camera ();
		init_audio(audio);
		init_music();

		init_timeout ();

		init_home ();
	}

	void init_camera()
	{
		if (Core.get_instance ().dual_view) {
			Camera.main.fieldOfView = fov_dual;
		} else {
			Camera.main.fieldOfView = fov_single;
		}
	}

	public void init_links()
	{
		foreach (CherryblossomLinkLevel link in DataManager.get_instance ().link_levels
			.Where (l => l.cherryblossom_scene_level_id == cherryblossom_scene_level_id)) {
			link.create();
		}
	}

	public void init_geometry()
	{
		// image is a texture under Resources for image levels and a movie handed to the movie
		// manager otherwise.
		GameObject geometry_object = GameObject.Find (geometry);
		geometry_object.renderer.enabled = true;
		if (type == "image") {
			geometry_object.renderer.material.mainTexture = Resources.Load ("Textures/nofilter/scene/" + image) as Texture2D;
		} else {
			EasyMovieTextureManager.get_instance().load_and_play(image, true, true, geometry_object, false);
		}

		//Scale the image to keep the aspect ratio by adjusting the u,v counts
		geometry_object.renderer.material.mainTextureScale = new Vector2 (u_count, v_count);
		//For the sphere case, the image is wrapped around the curve - so the scale is hard coded, and rotation is adjusted depending on aspect ratio
		float base_scale = 6000;
		//Adjust scale/rotate to different spheres

		if (geometry == "Sphere") {
			// offset over width becomes a yaw: offset 500 and width 2000 give 0.25, a 90 degree
			// turn.
			float adj = offset / width;
			geometry_object.transform.rotation = Quaternion.Euler (0, adj * 360, 0);
			geometry_object.transform.localScale = new Vector3 (base_scale, base_scale, base_scale);
		} else {
			//Adjust the plane to be the same as the image size
			float ratio = height / width;
			// Only y follows the aspect ratio: height 1000 and width 2000 give a scale of 6000,
			// 3000, 6000.
			geometry_object.transform.localScale = new Vector3 (base_scale, base_scale * ratio, base_scale);
		}

		turnoff_other_geometries ();
	}

	void turnoff_other_geometries()
	{
		// A Sphere level hides Plain; any other geometry hides Sphere.
		if (geometry == "Sphere") {
			GameObject other_geometry = GameObject.Find ("Plain");
			other_geometry.renderer.enabled = false;
		} else {
			GameObject other_geometry = GameObject.Find ("Sphere");
			other_geometry.renderer.enabled = false;
		}
	}

	public void init_audio(string audio)
	{
		// With commentary off no audio object is created.
		if (!Core.get_instance ().audio_commentary) {
			return;
		}

		audio_object = new GameObject ("audio");
		AudioSource ac =  audio_object.AddComponent<AudioSource>();
		string lang = "arabic";
		if (Core.get_instance().english) {
			lang = "english";
		}

		string audio_path = "Sounds/scene/audio/" + lang + "/" + audio;
		if(played_audios.Contains(audio_path))
		{
			ac.Stop();
			return;
		}

		AudioClip ap = Resources.Load (audio_path) as AudioClip;
		if (ap != null) {
			// Only loaded clips are recorded, so a missing file is tried again next time.
			played_audios.Add(audio_path);
			ac.clip = ap;
			ac.loop = false;
			ac.Play ();
		} else { 
			ac.Stop();
		}
	}

	public void init_music()
	{
		string music_path = "Sounds/scene/music/" + music;
		// Found by name and kept through DontDestroyOnLoad, so every scene shares one music
		// source.
		GameObject bg_music = GameObject.Find ("music");
		if (bg_music == null) {
			bg_music = new GameObject ("music");
			bg_music.AddComponent<AudioSource> ();
			GameObject.DontDestroyOnLoad (bg_music);
		}

		AudioSource ac = bg_music.GetComponent<AudioSource> ();
		ac.loop = loop;
		ac.volume = 1;
		AudioClip ap = Resources.Load (music_path) as AudioClip;
		if (ap != null) {

			if (ac.clip == null) {
				ac.clip = ap;
			} else if (ac.clip.name != Path.GetFileName(music_path)) {
				ac.clip = ap;
			}

			if (!ac.isPlaying) {
				ac.Play ();
			}

		} else { 
			ac.Stop();
		}
	}

	void init_home()
	{
		// home 0 or less adds no button; above 1000 it goes home, otherwise to that level id, such
		// as 7.
		if (home > 0) {
			Vector3 pos = new Vector3 (0, -500, 0);
			home_object = FocusButtonUtil.create_focus_button (pos, delegate(GameObject target) {

				if(home >1000)
				{
					go_home ();
				}
				else{
					go (home);
				}

			}, 2.0f, 100, "Prefabs/FocusButtonCherryblossomHome", false, null, null, false);
		}
	}

	public void init_timeout()
	{
		is_timeout = false;
		start_time = TimeUtils.now_in_milliseconds ();
	}

	public void on_update()
	{
		if (is_timeout == false) {
			if (timeout > 0) {
				
				// timeout is in seconds: 2.5 fires after more than 2500 ms. is_timeout makes it
				// fire once; a target above 1000 restores Core defaults and goes home.
				if (TimeUtils.elapsed_in_milliseconds (start_time) > timeout * 1000) {
					is_timeout = true;
					if (timeout_scene_level_id > 1000) {
						Core.get_instance().restore_default();
						go_home ();
					} else {
						go (timeout_scene_level_id);
					}
				}
			}
		}
	}

	public void stop_scene_commentray()
	{

		if (audio_object != null) {
			GameObject.Destroy (audio_object);
		}
	}

	public void destroy_home()
	{
		if (home_object != null) {
			GameObject.Destroy (home_object);
		}
	}

	/// <summary>
	/// Removes commentary, this level's links and the home button before Core resets link and
	/// hotspot state.
	/// </summary>
	public void destroy()
	{
		stop_scene_commentray ();

		foreach (CherryblossomLinkLevel link in DataManager.get_instance ().link_levels
			.Where (l => l.cherryblossom_scene_level_id == cherryblossom_scene_level_id)) {
			link.destroy();
		}

		destroy_home ();

		Core.get_instance ().reset_link_and_hotspot ();
	}
}
