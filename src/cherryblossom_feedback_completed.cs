/*
 * Shows the feedback text that the feedback scene stored in Core in the feedback_result_text
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class cherryblossom_feedback_completed : cherryblossom_base {
	
	public override void on_awake()
	{
		base.on_awake ();
	}

	public override void on_start()
	{
		base.on_start ();

		init ();
	}

	void init()
	{
		init_text ();
	}

	void init_text()
	{
		GameObject.Find("feedback_result_text").GetComponent<Text>().text = Core.get_instance().active_feedback_text;
	}
}
