/*
 * Lazily created singleton whose nagivate loads a Unity scene by name.
 */
using UnityEngine;

public class Router
{
	private Router () {}

	protected static Router instance = null;

	public void nagivate(string level_name)
	{
		Application.LoadLevel (level_name);
	}

	public static Router get_instance()
	{
		if (instance == null) {
			instance = new Router ();
		}
		return instance;
	}
}
