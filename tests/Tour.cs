using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from nothing: no objects, no Core, no commentary played; then drives the
/// levels through the example's loader and the engine's frames, as the program does.
/// </summary>
public class Tour
{
	protected static Core core { get { return Core.get_instance(); } }

	public Tour()
	{
		Engine.level_loader = Levels.load;
		Engine.reset();
		typeof(Core).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		CherryblossomSceneLevel.clear_played_audios();
	}

	protected static void load(string level)
	{
		Application.LoadLevel(level);
		frames();
	}

	protected static void frames()
	{
		Engine.frame();
		Engine.frame();
	}

	protected static void click(string name)
	{
		find<UIEventListener>(name).on_click();
		frames();
	}

	protected static void gaze(float yaw, float pitch, float seconds)
	{
		Camera.main.transform.rotation = Quaternion.Euler(-pitch, yaw, 0);
		Engine.run(seconds);
	}

	protected static T find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static Vector3[] buttons()
	{
		return Engine.live().Where(o => o.GetComponent<FocusButton>() != null).Select(o => o.transform.position).ToArray();
	}

	protected static void near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.1f, expected + " != " + actual);
	}
}
