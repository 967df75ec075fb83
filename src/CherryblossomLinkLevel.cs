/*
 * Places a scene's links and hotspots as focus buttons and handles what happens when they
 * activate. Fields come from JSON through DataManager, Core calls init once at startup, and create
 * maps x and y into the owning scene level to spawn buttons that destroy later removes. Links feed
 * a title and visibility to Core and go to scene to. Hotspots feed text, image and audio to Core
 * for the UI behaviours.
 */
using RTLService;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CherryblossomLinkLevel
{
	// serializable
	public int cherryblossom_link_level_id;
	public int cherryblossom_scene_level_id;
	public float x;
	public float y;
	public string type;
	public int to;
	public string text;
	public string text_arabic;
	/// <summary>
	/// Set only by init, and shown on activation when english is off.
	/// </summary>
	private string text_arabic_expanded;
	public string image;
	public string audio;

	// reference
	private List<GameObject> link_objects = new List<GameObject>();

	// initialization
	public void init()
	{
		// populate long arabic text
		text_arabic_expanded = ArabicTextUtil.get_text(text_arabic, RTL.NumberFormat.KeepOriginalFormat, false, 75);
	}

	// create
	public void create()
	{
		// For example, x 100, offset 50 and width 1000 give u 0.15. Each get_scene_level call
		// searches the list again; with no matching id it returns null and this line throws.
		float u = (x + get_scene_level().offset) / get_scene_level().width;
		float v = y / get_scene_level().height;

		Vector3 position = new Vector3();

		if (get_scene_level().geometry == "Sphere") {
			
			position = CardboardUtils.uv_to_spherical(500, u, v);
			create_link_or_hotspot(position, 50);

		} else {
			
			// Non-sphere scenes place a copy on each of four cube faces; destroy removes them all.
			for (int i=0; i<4; i++) {
				
				position = CardboardUtils.uv_to_cube(700, i, u, v);
				create_link_or_hotspot(position, 50);
				
			}
		}
	}

	public void create_link_or_hotspot(Vector3 position, float size = 35)
	{
		// Other types create nothing. Hotspots always get 50, so size only affects links.
		switch (type) {
		case "link":
			{
				link_objects.Add(create_link(position, size));
				break;
			}
		case "hotspot":
			{
				link_objects.Add(create_hotspot(position, 50));
				break;
			}
		default:
			{
				break;
			}
		}
	}

	private GameObject create_link(Vector3 position, float size = 35)
	{
		return FocusButtonUtil.create_focus_button(
			position, 
			target =>{

				UnityEngine.Object.Destroy(target);

				CherryblossomSceneLevel.go(to);

			},
			2, size, 
			"Prefabs/FocusButtonCherryblossomLink",
			false,
			(target, focus) => {

				CherryblossomSceneLevel target_level = DataManager.get_instance().scene_levels.FirstOrDefault(s => s.cherryblossom_scene_level_id == to);
				
				if (Core.get_instance().english) {
					Core.get_instance().to_title = target_level.title;			 
				} else {
					Core.get_instance().to_title = ArabicTextUtil.get_text(target_level.title_arabic, RTL.NumberFormat.KeepOriginalFormat, false, 0);
				}

				// to_visiblity is the fill times 3, so a fill of 0.2 gives 0.6 and a third of the
				// fill reaches 1.
				Core.get_instance().to_visiblity = focus.current_filling() * 3;
			},
			(target, focus) => {

				Core.get_instance().to_visiblity = focus.current_filling() * 3;

			},
			false
			);
	}

	private GameObject create_hotspot(Vector3 position, float size = 50)
	{
		return FocusButtonUtil.create_focus_button(
			position, 
			target =>{

				if (Core.get_instance().english) {
					Core.get_instance().hotspot_text = text;
				} else {
					Core.get_instance().hotspot_text = text_arabic_expanded;
				}

				Core.get_instance().hotspot_image = image;
				Core.get_instance().hotspot_audio = audio;
				Core.get_instance().hotspot_visiblity = 1;
				Core.get_instance().hotspot_audio_play();
				
				// stop commentary if exist
				get_scene_level().stop_scene_commentray();
				
				// The collider becomes four times size, which is 200 for the usual 50.
				target.GetComponent<SphereCollider>().radius = size + size * 3; // we want extended from small sphere
			},
			2, size, 
			"Prefabs/FocusButtonCherryblossomHotspot",
			false,
			(target, focus) => {


			},
			(target, focus) => {

				// keep the smallest hotspot focus
				if (Core.get_instance().hotspot_visiblity > focus.current_filling()) {
					// This only lowers the value, so across hotspots the smallest filling wins. A
					// -1 left by Core.reset_link_and_hotspot stays unless a lower filling arrives.
					Core.get_instance().hotspot_visiblity = focus.current_filling();
				}

			},
			true
			);
	}

	#region Helper
	private CherryblossomSceneLevel get_scene_level()
	{
		return DataManager.get_instance().scene_levels.FirstOrDefault(s => s.cherryblossom_scene_level_id == cherryblossom_scene_level_id);
	}

	public void destroy()
	{
		foreach (GameObject link_object in link_objects) {
			UnityEngine.Object.Destroy(link_object);
		}
		// Clearing means a later destroy does not revisit objects from an earlier create.
		link_objects.Clear();
	}

	#endregion
}
