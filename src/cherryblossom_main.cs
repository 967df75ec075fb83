/*
 * Main scene: clears Core's link and hotspot state, initializes the active level, then polls its
 * timeout every frame.
 */
using UnityEngine;

public class cherryblossom_main : cherryblossom_base {

	public override void on_start()
	{
		Core.get_instance ().reset_link_and_hotspot ();

		CherryblossomSceneLevel.get_active ().init ();
		base.on_start ();
	}

	public override void on_update()
	{
		base.on_update ();
		CherryblossomSceneLevel.get_active ().on_update ();
	}
}
