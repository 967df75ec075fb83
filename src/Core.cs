/*
 * Holds the app's settings and the values the UI shows, in one lazily built shared instance. Its
 * constructor sets up error reporting, keeps the screen awake, registers the on_ handlers with
 * EventManager and loads level data. UI objects reach these handlers through EventManager.execute,
 * passing their own GameObject as data. Each setting has two handlers: the plain one copies a
 * Toggle's state into the setting, and the _start one copies the setting into the Toggle when the
 * object starts. Link and hotspot code writes the to_ and hotspot_ fields, which OverlayBehaviour
 * and HotspotBehaviour read every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Core
{

	/// <summary>
	/// Scene id used at launch and restored by on_home.
	/// </summary>
	public const int default_cherryblossom_scene_level_id = 1;

	// settings
	public bool dual_view = true;
	public bool audio_commentary = true;
	public bool english = true;
	public bool gyro = true;
	public bool preload_texture = false;
	public bool use_our_gyro = false;

	// event send to ui
	public int active_cherryblossom_scene_level_id = default_cherryblossom_scene_level_id;
	public string to_title = string.Empty;
	public float to_visiblity = 0;
	public string hotspot_text = string.Empty;
	public float hotspot_visiblity = 0;
	public string hotspot_image = string.Empty;
	public string hotspot_audio = string.Empty;
	public string active_feedback_text = string.Empty;

	#region Singleton 
	protected static Core instance = null;

	private Core()
	{
		init();
	}

	#endregion

	/// <summary>
	/// Resets only these four settings; preload_texture and use_our_gyro keep their values.
	/// </summary>
	public void restore_default(){
		dual_view = true;
		audio_commentary = true;
		english = true;
		gyro = true;
	}

	public void hotspot_audio_play(){
		GameObject hotspot = GameObject.Find("Hotspot");
		// Needs an active object named Hotspot that has a HotspotBehaviour, otherwise this throws.
		HotspotBehaviour hotspot_behaviour = hotspot.GetComponent<HotspotBehaviour> ();
		hotspot_behaviour.play_audio ();
	}

	public void reset_link_and_hotspot(){

		to_visiblity = 0;
		to_title = string.Empty;

		// Uses -1 rather than 0 so HotspotBehaviour sees a negative value and stops hotspot audio.
		hotspot_visiblity = -1;
		hotspot_text = string.Empty;
		hotspot_image = string.Empty;
		hotspot_audio = string.Empty;
	}

	public void on_begin(object data){

		EasyMovieTextureManager.get_instance().on_destroy();
		Router.get_instance().nagivate("cherryblossom_begin");
	}

	public void on_home(object data){
		active_cherryblossom_scene_level_id = default_cherryblossom_scene_level_id;
		Router.get_instance().nagivate("cherryblossom_home");
	}

	public void on_link(object data){
		CherryblossomSceneLevel.get_active().init();
	}

	public void on_main(object data){
		// Scenes of type image go to the static view; any other type goes to the movie view.
		if (CherryblossomSceneLevel.get_active().type == "image") {
			Router.get_instance().nagivate("cherryblossom_main_static");
		} else {
			Router.get_instance().nagivate("cherryblossom_main_movie");
		}
	}

	public void on_share(object data){
		Intent.ShareText("Cherry Blossom VR Cardboard: http://goo.gl/eFHMDN");
	}
	public void on_like(object data){
		Intent.SendImplicitUrl("fb://page/YOUR_FACEBOOK_PAGE_ID");
	}
	public void on_about(object data){
		Application.OpenURL("http://www.elravex.example/");
	}
	public void on_rate(object data){
		Intent.OpenRate("com.elravex.cherryblossom");
	}
	public void on_feedback(object data){
		Router.get_instance().nagivate("cherryblossom_feedback");
	}
	public void on_info(object data){
		Router.get_instance().nagivate("cherryblossom_info");
	}

	public void on_dualview(object data){

		// data must be a GameObject, because any other value leaves button null and GetComponent
		// throws. A missing Toggle is ignored.
		GameObject button = data as GameObject;
		Toggle toggle = button.GetComponent<Toggle>();

		if (toggle != null) {
			dual_view = toggle.isOn;
		}
	}

	public void on_dualview_start(object data){

		GameObject button = data as GameObject;
		Toggle toggle = button.GetComponent<Toggle>();

		if (toggle != null) {
			toggle.isOn = dual_view;
		}
	}

	public void on_audio_commentary(object data){

		GameObject button = data as GameObject;
		Toggle toggle = button.GetComponent<Toggle>();
		
		if (toggle != null) {
			audio_commentary = toggle.isOn;
		}
	}

	public void on_audio_commentary_start(object data){

		GameObject button = data as GameObject;
		Toggle toggle = button.GetComponent<Toggle>();
		
		if (toggle != null) {
			toggle.isOn = audio_commentary;
		}
	}

	public void on_english(object data){
		GameObject button = data as GameObject;
		Toggle toggle = button.GetComponent<Toggle>();

		if (toggle != null) {
			english = toggle.isOn;
		}

		// change the translation
		GameObject arabic = GameObject.Find("on_arabic");

		// English and Arabic are two toggles over one bool. After it changes, the on_arabic
		// toggle, if found, is set to the opposite so the two stay in step.
		if (arabic != null) {
			on_arabic_start(arabic);
		}
	}

	public void on_english_start(object data){

		GameObject button = data as GameObject;
		Toggle toggle = button.GetComponent<Toggle>();
		
		if (toggle != null) {
			toggle.isOn = english;
		}
	}

	public void on_arabic(object data){
		GameObject button = data as GameObject;
		Toggle toggle = button.GetComponent<Toggle>();
		
		if (toggle != null) {
			// A checked Arabic toggle means english is false; the on_english toggle is then
			// resynced.
			english = !toggle.isOn;
		}

		// change the translation
		GameObject english_button = GameObject.Find("on_english");
		
		if (english_button != null) {
			on_english_start(english_button);
		}
	}
	
	public void on_arabic_start(object data){
		
		GameObject button = data as GameObject;
		Toggle toggle = button.GetComponent<Toggle>();
		
		if (toggle != null) {
			toggle.isOn = !english;
		}
	}

	public void on_gyro(object data){
		GameObject button = data as GameObject;
		Toggle toggle = button.GetComponent<Toggle>();
		
		if (toggle != null) {
			gyro = toggle.isOn;
		}
	}
	
	public void on_gyro_start(object data){
		
		GameObject button = data as GameObject;
		Toggle toggle = button.GetComponent<Toggle>();
		
		if (toggle != null) {
			toggle.isOn = gyro;
		}
	}

	public void init_events()
	{
		// add_callback replaces by name, so registering the same name again swaps the handler
		// rather than adding a second one.
		EventManager.get_instance().add_callback("on_link", on_link);
		EventManager.get_instance().add_callback("on_begin", on_begin);
		EventManager.get_instance().add_callback("on_home", on_home);
		EventManager.get_instance().add_callback("on_main", on_main);
		EventManager.get_instance().add_callback("on_info", on_info);

		EventManager.get_instance().add_callback("on_share", on_share);
		EventManager.get_instance().add_callback("on_like", on_like);
		EventManager.get_instance().add_callback("on_rate", on_rate);
		EventManager.get_instance().add_callback("on_about", on_about);
		EventManager.get_instance().add_callback("on_feedback", on_feedback);

		EventManager.get_instance().add_callback("on_dualview", on_dualview);
		EventManager.get_instance().add_callback("on_dualview_start", on_dualview_start);
		EventManager.get_instance().add_callback("on_audio_commentary", on_audio_commentary);
		EventManager.get_instance().add_callback("on_audio_commentary_start", on_audio_commentary_start);
		EventManager.get_instance().add_callback("on_english", on_english);
		EventManager.get_instance().add_callback("on_english_start", on_english_start);
		EventManager.get_instance().add_callback("on_arabic", on_arabic);
		EventManager.get_instance().add_callback("on_arabic_start", on_arabic_start);
		EventManager.get_instance().add_callback("on_gyro", on_gyro);
		EventManager.get_instance().add_callback("on_gyro_start", on_gyro_start);
	}

	public static Core get_instance()
	{
		if (instance == null) {
			// The constructor runs init, so the first call here does all startup work.
			instance = new Core();
		}
		return instance;
	}

	void init()
	{
		init_rollbar();
		init_sleep();
		init_events();
		init_data();
	}
	void init_sleep()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	void init_data()
	{
		DataManager.get_instance().init();
		// Each link's init runs once here, after loading, and fills its expanded Arabic text.
		foreach (CherryblossomLinkLevel link in DataManager.get_instance().link_levels) {
			link.init();
		}
	}
	void init_rollbar()
	{
		Rollbar.get_instance().init("com.elravex.cherryblossom", "YOUR_ROLLBAR_ACCESS_TOKEN", "production");
	}

}
