/*
 * Dispatches named UI events to one registered callback each, then reports a screen view to
 * analytics. The shared instance starts the analytics manager when it is first built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventManager
{

	private Dictionary<string, Action<object>> registered_actions = new Dictionary<string, Action<object>>();

	#region Singleton 
	protected static EventManager instance = null;

	private EventManager()
	{
		init_analytics();
	}

	public void execute(string event_name, object data = null)
	{

		// Unregistered names skip the callback but are still logged.
		if (registered_actions.ContainsKey(event_name)) {
			registered_actions[event_name](data);
		}

		// Any name containing _start anywhere, not only at the end, is not logged. Logging comes
		// after the callback, so the settings read here are already updated.
		if (!event_name.Contains("_start")) {

			switch (event_name) {
			case "on_link":
				// These names are logged with the value after the callback appended, e.g.
				// "on_gyro/True".
				GoogleAnalytics.instance.LogScreen("on_link/" + Core.get_instance().active_cherryblossom_scene_level_id);
				break;
			case "on_dualview":
				GoogleAnalytics.instance.LogScreen("on_dualview/" + Core.get_instance().dual_view);
				break;
			case "on_gyro":
				GoogleAnalytics.instance.LogScreen("on_gyro/" + Core.get_instance().gyro);
				break;

			default:
				GoogleAnalytics.instance.LogScreen(event_name);
				break;

			}

		}

	}

	public void add_callback(string event_name, Action<object> action)
	{
		registered_actions[event_name] = action;
	}

	#endregion

	public static EventManager get_instance()
	{
		if (instance == null) {
			instance = new EventManager();
		}
		return instance;
	}

	#region Analytics

	void log_analytics(string event_name)
	{
		AnalyticsManager.get_instance().log(event_name);
	}

	void init_analytics()
	{
		AnalyticsManager.get_instance().init("UA-XXXXXXXX-X", "com.elverel.cherryblossomnavigator", "Cherryblossom VR", "0.1");
	}
	#endregion
}
