/*
 * Starts the Rollbar singleton in Awake. on_send then reports the text of the InputText object at
 * the default info level.
 */
using UnityEngine;
using UnityEngine.UI;

public class RollbarTest : MonoBehaviour
{
    void Awake()
    {
        Rollbar.get_instance().init("com.example.intent_plugin");
    }

    public void on_send()
    {
        string text = GameObject.Find("InputText").GetComponent<Text>().text;
        Debug.Log("on_send: " + text);
        Rollbar.get_instance().report_message(text);
    }
}
