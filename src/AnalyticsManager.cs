/*
 * Sets up the analytics component in init and sends screens through its static instance in log, so
 * init must run before the first log.
 */
using UnityEngine;

/// <summary>
/// Lazily created singleton that creates the analytics object, kept across levels, and logs
/// screens through it.
/// </summary>
public class AnalyticsManager
{

	#region Singleton 
	protected static AnalyticsManager instance = null;

	private AnalyticsManager()
	{
	}

	#endregion

	public static AnalyticsManager get_instance()
	{
		if (instance == null) {
			instance = new AnalyticsManager();
		}
		return instance;
	}

	public void init(string tracking_id, string bundle_id, string app_name, string version)
	{
		GameObject analytics = new GameObject("GoogleAnalytics");
		// Kept across level loads so that screens logged from later levels reach the same
		// component.
		GameObject.DontDestroyOnLoad(analytics);

		GoogleAnalytics google_analytics = analytics.AddComponent<GoogleAnalytics>();
		google_analytics.trackingCode = tracking_id;
		google_analytics.bundleIdentifier = bundle_id;
		google_analytics.productName = app_name;
		google_analytics.bundleVersion = version;
	}

	public void log(string name)
	{
		// Reaches the component through the static instance its Awake sets.
		GoogleAnalytics.instance.LogScreen(name);
	}
}
