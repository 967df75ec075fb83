/*
 * Launches Android activities from Unity through JNI wrappers around android.content.Intent, each
 * started on the Unity activity cached in static fields on first use. The send helpers wrap their
 * intent in a system chooser titled "Select application". The URL, gallery and rating helpers
 * start the intent directly, so the default handler opens it. The share methods build a URL or a
 * screenshot path and pass it to SendImplicitUrl or SendImage. IntentUsage is an on-screen harness
 * with three stacked buttons.
 */
using System;
using UnityEngine;


public class Intent
{
    private static AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    /// <summary>
    /// Static initializers run in declaration order, so unityPlayer must stay above this line for
    /// currentActivity to be read from it.
    /// </summary>
    private static AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

    public static void ShareTextTwitter(string text, string url = "", string hashtags = "")
    {
        // Parts join, each URL-encoded, in the order url, hashtags, text; url "a" and empty hashtags
        // give "...tweet?url=a&hashtags=&text=...".
        string twitter_url = "http://www.twitter.com/intent/tweet?url="+Uri.EscapeDataString(url)+"&hashtags="+Uri.EscapeDataString(hashtags)+"&text="+Uri.EscapeDataString(text);
        SendImplicitUrl(twitter_url);
    }
    public static void ShareTextFacebook(string text)
    {
        SendImplicitUrl("https://www.facebook.com/dialog/feed?%20app_id=YOUR_FACEBOOK_APP_ID%20&display=popup&caption=An%20example%20caption%20&link=https%3A%2F%2Fdevelopers.facebook.com%2Fdocs%2Fdialogs%2F%20&redirect_uri=https://developers.facebook.com/tools/explorer&description=test");
    }
    public static void ShareText(string text)
    {
        SendImplicit("text/plain", "ACTION_SEND", text);
    }
    public static void SendExplicit(string package_name, string text)
    {
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // setPackage narrows the resolution to the named app, so the chooser lists only that
        // package's matching activities.
        intentObject.Call<AndroidJavaObject>("setPackage", package_name);
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", text);
        // createChooser is a static method of Intent, reached through the instance's class; the
        // user then picks the receiving app.
        AndroidJavaObject jChooser = intentObject.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Select application");
        currentActivity.Call("startActivity", jChooser);
        // Dispose runs only after startActivity has been handed the chooser built from this
        // intent.
        intentObject.Dispose();
    }
    public static void SendImplicit(string type, string action, string text)
    {
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setType", type);
        // action is the name of a static field on Intent, such as "ACTION_SEND", and GetStatic
        // turns it into the real action string; a name that Intent doesn't declare won't resolve.
        intentObject.Call<AndroidJavaObject>("setAction", intentObject.GetStatic<string>(action));
        intentObject.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", text);
        AndroidJavaObject jChooser = intentObject.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Select application");
        currentActivity.Call("startActivity", jChooser);
        intentObject.Dispose();
    }
    public static void SendImplicitUrl(string url)
    {
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        // Uri.parse turns the text into an android.net.Uri; with ACTION_VIEW the system opens
        // whatever handles that scheme, such as a browser for http or https.
        intentObject.Call<AndroidJavaObject>("setData",uriClass.CallStatic<AndroidJavaObject>("parse", url));
        intentObject.Call<AndroidJavaObject>("setAction", intentObject.GetStatic<string>("ACTION_VIEW"));
        currentActivity.Call("startActivity", intentObject);
        intentObject.Dispose();
    }
    public static void SendImage(string type, string action, string text, string path)
    {
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setType", type);
        intentObject.Call<AndroidJavaObject>("setAction", intentObject.GetStatic<string>(action));

        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + path);

        intentObject.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", text);
        // EXTRA_STREAM carries the image URI next to the EXTRA_TEXT caption, so the receiving app
        // gets both.
        intentObject.Call<AndroidJavaObject>("putExtra", "android.intent.extra.STREAM", uriObject);

        AndroidJavaObject jChooser = intentObject.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Select application");
        currentActivity.Call("startActivity", jChooser);
        intentObject.Dispose();
    }

    public static void ShareCapture(string text)
    {
        // The timestamp goes down to the second, so two captures in the same second share one
        // name.
        string filename = "capture-"+DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".png";
        // Builds the same location that SendImage points at, joining persistentDataPath with the
        // bare file name passed to CaptureScreenshot.
        string path = Application.persistentDataPath + "/" + filename;
        Application.CaptureScreenshot(filename);
        Debug.Log(path);
        SendImage("image/png", "ACTION_SEND", text, path);
    }
    public static void OpenGallery()
    {
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setType", "video/*");
        intentObject.Call<AndroidJavaObject>("setAction", intentObject.GetStatic<string>("ACTION_PICK"));
        
        currentActivity.Call("startActivity", intentObject);
        intentObject.Dispose();
    }
    public static void OpenRate(string package_name)
    {
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentObject.GetStatic<string>("ACTION_VIEW"));

        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        // The market: scheme opens the store's details page for the given package id.
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "market://details?id="+package_name);
        intentObject.Call<AndroidJavaObject>("setData", uriObject);
        
        currentActivity.Call("startActivity", intentObject);
        intentObject.Dispose();
    }
}

public class IntentUsage : MonoBehaviour
{
    int x=0;
    int y=0;
    int width = 300;
    int height= 100;
    /// <summary>
    /// The buttons stack downwards at y, y+height and y+2*height, so with height 100 they sit at 0,
    /// 100 and 200.
    /// </summary>
    private void OnGUI()
    {
        if (GUI.Button(new Rect(x, y, width, height), "SendImage"))
        {
            Application.CaptureScreenshot("capture.png");
            string path = Application.persistentDataPath + "/capture.png";
            
            Intent.SendImage("image/png", "ACTION_SEND", "Hi", path);
        }
        if (GUI.Button(new Rect(x, y+height, width, height), "Twitter"))
        {
            Intent.ShareTextTwitter("I'm ranked 10th world wide ranking. I'm ranked 10th world wide ranking.",
                "https://play.google.com/store/apps/details?id=com.example.brainwave",
                string.Empty);
        }
        if (GUI.Button(new Rect(x, y+height*2, width, height), "Facebook"))
        {
            Intent.ShareTextFacebook("Hi");
        }
    }
}
