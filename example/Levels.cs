using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level loader: creates, for each level that the app goes to, the objects that its scripts
/// look up and the buttons and toggles that raise Core's events, as the level holds them.
/// </summary>
public static class Levels
{
	public static void load(string level)
	{
		switch (level) {
		case "cherryblossom_home":
			add(level, typeof(cherryblossom_home));
			buttons("on_begin", "on_info", "on_feedback", "on_share", "on_like", "on_rate", "on_about");
			add("PrototypeIndicator", typeof(PrototypeIndicator));
			add("TopRotation", typeof(TopRotation));
			break;
		case "cherryblossom_begin":
			add(level, typeof(cherryblossom_base));
			buttons("on_main", "on_home");
			break;
		case "cherryblossom_info":
			add(level, typeof(cherryblossom_base));
			foreach (string name in new[] { "on_dualview", "on_audio_commentary", "on_english", "on_arabic", "on_gyro" }) {
				add(name, typeof(Toggle), typeof(UIEventListener));
			}
			buttons("on_home");
			break;
		case "cherryblossom_main_static":
		case "cherryblossom_main_movie":
			cherryblossom_main main = add(level, typeof(cherryblossom_main)).GetComponent<cherryblossom_main>();
			main.cardboard = add("CardboardMain", typeof(Cardboard)).GetComponent<Cardboard>();
			main.cardboard_head = add("Head", typeof(CardboardHead), typeof(Camera));
			main.gyro_head = add("GyroHead");
			add("Sphere", typeof(Renderer));
			add("Plain", typeof(Renderer));
			add("Hotspot", typeof(HotspotBehaviour), typeof(Text), typeof(RawImage), typeof(AudioSource));
			add("Caption", typeof(OverlayBehaviour), typeof(Text));
			break;
		case "cherryblossom_feedback":
			add(level, typeof(cherryblossom_feedback));
			add("loading");
			add("feedback_text", typeof(Text));
			buttons("on_feedback_send", "on_home");
			break;
		case "cherryblossom_feedback_completed":
			add(level, typeof(cherryblossom_feedback_completed));
			add("feedback_result_text", typeof(Text));
			buttons("on_home");
			break;
		case "IntentUsage":
			add(level, typeof(IntentUsage));
			break;
		case "RollbarTest":
			add(level, typeof(RollbarTest));
			add("InputText", typeof(Text));
			break;
		default:
			Debug.Log("no level " + level);
			break;
		}
	}

	static GameObject add(string name, params Type[] components)
	{
		GameObject game_object = new GameObject(name);
		foreach (Type type in components) {
			game_object.AddComponent(type);
		}
		return game_object;
	}

	static void buttons(params string[] names)
	{
		foreach (string name in names) {
			add(name, typeof(UIEventListener));
		}
	}
}
