using UnityEngine;

/// <summary>
/// Wraps static calls on the Rollbar Android SDK class; get_instance returns the one shared
/// wrapper.
/// </summary>
public class Rollbar
{
    private AndroidJavaClass rollbar_class;
    // Constructor
    private Rollbar()
    {
        rollbar_class = new AndroidJavaClass("com.rollbar.android.Rollbar");
    }

    // Instance
    protected static Rollbar instance = null;
    /// <summary>
    /// Prefixed to every reported message and empty until init, so earlier messages start with ":".
    /// </summary>
    protected string package_name = string.Empty;
    /// <summary>
    /// Android native library supports design pattern of Singleton
    /// </summary>
    /// <param name="client_token">
    /// client token of the Rollbar project.
    /// The intention for using this parameter is to let this plugin reusable.
    /// </param>
    /// <param name="stage">
    /// production, test.
    /// </param>
    public void init(string package_name, string client_token="YOUR_ROLLBAR_CLIENT_TOKEN", string stage="production")
    {
        this.package_name = package_name;
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");

        // The Unity activity is handed to the SDK as its Android context.
        rollbar_class.CallStatic("init", currentActivity, client_token, stage);
    }

    public void report_message(string message, string level="info")
    {
        // Package "com.x" and message "boom" are sent as "com.x:boom".
        rollbar_class.CallStatic("reportMessage", package_name + ":" + message, level);
    }
    ///<summary>
    /// Rollbar class is designed by Singleton pattern. Therefore it can only manage one instance on application
    /// </summary>
    public static Rollbar get_instance()
    {
        if (instance == null)
        {
            instance = new Rollbar();
        }
        return instance;
    }
}
