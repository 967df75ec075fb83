/*
 * Feedback scene: sending non-empty text stores it in Core, reports it through Rollbar at info
 * level, swaps the send button for a loading icon, and a second later on_update moves to the
 * completion scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class cherryblossom_feedback : cherryblossom_base {

	GameObject loading_icon;
	GameObject on_feedback_send_button;

	bool send_clicked = false;
	int  send_clicked_time;

	public override void on_awake()
	{
		base.on_awake ();
	}

	public override void on_start()
	{
		base.on_start ();

		init ();
	}

	public override void on_update()
	{
		base.on_update ();

		if (send_clicked) {

			// Waits a little over one second after a send before navigating.
			if (TimeUtils.elapsed_in_milliseconds (send_clicked_time) > 1000) {
				next ();
			}
		}
	}

	void init()
	{
		init_events ();

		init_game_objects ();
	}

	void init_events()
	{
		// Binds the on_feedback_send event name to this handler.
		EventManager.get_instance().add_callback ("on_feedback_send", on_feedback_send);
	}

	void init_game_objects()
	{
		loading_icon = GameObject.Find ("loading");
		on_feedback_send_button = GameObject.Find("on_feedback_send");

		loading_icon.SetActive (false);
	}

	public void on_feedback_send(object data)
	{
		Core.get_instance().active_feedback_text = GameObject.Find("feedback_text").GetComponent<Text>().text;
		// Empty text does nothing, leaving the button visible.
		if (Core.get_instance().active_feedback_text != string.Empty) {

			loading_icon.SetActive(true);
			on_feedback_send_button.SetActive(false);

			Rollbar.get_instance().report_message(Core.get_instance().active_feedback_text, "info");
			send_clicked = true;
			send_clicked_time = TimeUtils.now_in_milliseconds();
		} 
	}

	void next()
	{
		Router.get_instance ().nagivate ("cherryblossom_feedback_completed");
	}
}
