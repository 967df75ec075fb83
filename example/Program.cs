using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's and the phone's part. Loads the first level, then takes the
/// viewer's commands from standard input, one a line, running frames between them.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.level_loader = Levels.load;
		Application.LoadLevel("cherryblossom_home");
		Engine.frame();
		Engine.frame();

		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			string[] words = line.Trim().Split(' ');
			if (words[0] == "quit") {
				Engine.quit();
				break;
			}
			try {
				command(words);
			} catch (Exception e) {
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void command(string[] words)
	{
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		string rest = string.Join(" ", words.Skip(2));
		switch (words[0]) {
		case "level":
			Application.LoadLevel(words[1]);
			break;
		case "click":
			target.GetComponent<UIEventListener>().on_click();
			break;
		case "toggle":
			target.GetComponent<Toggle>().isOn = words[2] == "on";
			target.GetComponent<UIEventListener>().on_toggle();
			break;
		case "type":
			target.GetComponent<Text>().text = rest;
			break;
		case "call":
			foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>().Where(b => b.GetType().GetMethod(words[2]) != null)) {
				behaviour.GetType().GetMethod(words[2]).Invoke(behaviour, null);
			}
			break;
		case "press":
			Engine.pressed = string.Join(" ", words.Skip(1));
			break;
		case "look":
			Camera.main.transform.rotation = Quaternion.Euler(-float.Parse(words[2]), float.Parse(words[1]), 0);
			break;
		case "wait":
			Engine.run(float.Parse(words[1]));
			return;
		case "show":
			show();
			return;
		default:
			Console.WriteLine("commands: level, click, toggle, type, call, press, look, wait, show, quit");
			return;
		}
		Engine.frame();
		Engine.frame();
	}

	static void show()
	{
		Core core = Core.get_instance();
		CherryblossomSceneLevel scene = CherryblossomSceneLevel.get_active();
		Console.WriteLine("level: " + Application.loadedLevelName);
		Console.WriteLine("core: " + string.Join(", ", typeof(Core).GetFields().Where(f => !f.IsLiteral).Select(f => f.Name + "=" + f.GetValue(core))));
		Console.WriteLine("scene: " + scene.cherryblossom_scene_level_id + " " + scene.title + " (" + scene.type + ", " + scene.geometry + ")");
		foreach (GameObject game_object in Engine.live()) {
			string position = game_object.transform.position.magnitude > 0 ? " at " + game_object.transform.position : "";
			string details = string.Join("; ", game_object.GetComponents<Component>().Select(describe).Where(d => d != null));
			Console.WriteLine("  " + game_object.name + position + (details != "" ? ": " + details : ""));
		}
		Console.WriteLine("gui: " + string.Join(" | ", Engine.gui_labels));
	}

	static string describe(Component component)
	{
		Transform turn = component.transform;
		string facing = " facing yaw " + Math.Round(Math.Atan2(turn.forward.x, turn.forward.z) * 180 / Math.PI) + " pitch " + Math.Round(Math.Asin(turn.forward.y) * 180 / Math.PI);
		if (component is Renderer renderer) {
			return (renderer.enabled ? "shown" : "hidden") + ", texture " + (renderer.material.mainTexture ? renderer.material.mainTexture.name : "none")
				+ ", scale " + turn.localScale + facing;
		}
		if (component is Camera camera) {
			return "camera fov " + camera.fieldOfView + facing;
		}
		if (component is Cardboard cardboard) {
			return "VR mode " + (cardboard.VRModeEnabled ? "on" : "off");
		}
		if (component is CardboardHead head) {
			return "head target " + (head.target ? head.target.gameObject.name : "none");
		}
		if (component is TopRotation) {
			return "turned" + facing;
		}
		if (component is Text text) {
			return "text \"" + text.text + "\" alpha " + text.color.a;
		}
		if (component is RawImage image) {
			return "image " + (image.texture ? image.texture.name : "none") + " alpha " + image.color.a;
		}
		if (component is Toggle toggle) {
			return "toggle " + (toggle.isOn ? "on" : "off");
		}
		if (component is AudioSource audio) {
			return "audio " + (audio.clip ? audio.clip.name : "none") + (audio.isPlaying ? " playing" : " stopped");
		}
		if (component is FocusButton button) {
			return "gaze radius " + button.gameObject.GetComponent<SphereCollider>().radius + ", filling " + button.current_filling().ToString("0.00");
		}
		if (component is UIEventListener) {
			return "button";
		}
		return null;
	}
}
