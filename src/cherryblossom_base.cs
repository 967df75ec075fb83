/*
 * Base for each scene's MonoBehaviour: Unity's Awake, Start, Update, OnGUI and OnApplicationQuit
 * forward to virtual hooks that subclasses override and chain to base. on_start sets up Cardboard
 * and starts a timer that makes Update raise elapsed-time analytics events named after the loaded
 * scene.
 */
using UnityEngine;

public class cherryblossom_base : MonoBehaviour {

	public Cardboard cardboard;
	public GameObject cardboard_head;
	public GameObject gyro_head;

	void Awake () {

		on_awake ();
	}

	void Start () {
		
		on_start();
	}

	void Update () {
		on_update ();

		on_update_analytics ();
	}

	void OnGUI() {
		on_gui ();
	}

	void OnApplicationQuit () {
		on_application_quite();
	}

	public virtual void on_awake()
	{
		Core.get_instance ();
	}

	public virtual void on_start()
	{
		cardboard_init ();

		analytic_start_time = TimeUtils.now_in_milliseconds ();
		analytic_update_event_name = Application.loadedLevelName;
	}

	public virtual void on_update()
	{

	}

	public virtual void on_application_quite()
	{
		EasyMovieTextureManager.get_instance ().on_destroy ();
	}

	public virtual void on_gui() 
	{
	}

	public void cardboard_init()
	{
		// The head follows gyro_head only when both objects are assigned and Core enables both
		// gyro flags.
		if (cardboard_head != null && gyro_head != null && Core.get_instance().gyro && Core.get_instance().use_our_gyro) {
			cardboard_head.GetComponent<CardboardHead> ().target = gyro_head.transform;
		}

		if (cardboard != null) {
			cardboard.VRModeEnabled = Core.get_instance().dual_view;
		}

		// The screen stays on while the headset is worn.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	//ANALYTICS
	protected int analytic_start_time = 0;
	protected int analytic_count = 0;

	protected int analytic_count_distance = 1;
	protected int analytic_resolution = 5;
	protected int analytic_max_count_distance = 12;

	protected string analytic_update_event_name = string.Empty;

	private void on_update_analytics()
	{
		//interval uodates
		if (analytic_start_time > 0 && (analytic_update_event_name != string.Empty)) {
			int current_time = TimeUtils.elapsed_in_milliseconds (analytic_start_time);
			// Events come every analytic_resolution seconds, named with the scene name plus
			// seconds such as _5 and _10, until count reaches 12 at 60 seconds; then the step
			// widens to 12, so the next is _120 at 120 seconds.
			int count = current_time / (analytic_resolution * 1000);
			if ( (count - analytic_count >= analytic_count_distance) ) {
				analytic_count = count;

				string elapsed_time_event = analytic_update_event_name + "_" + (count * analytic_resolution);
				if (count > analytic_max_count_distance -1) {
					analytic_count_distance = analytic_max_count_distance;
				}

				EventManager.get_instance().execute (elapsed_time_event);
			} 
		}
	}
}
