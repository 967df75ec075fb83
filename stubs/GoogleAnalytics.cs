// Stand-in for the analytics service's object: nothing is sent; each screen is recorded and
// printed.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	public string trackingCode;
	public string bundleIdentifier;
	public string productName;
	public string bundleVersion;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		Engine.record("GoogleAnalytics.LogScreen(" + title + ")");
	}
}
