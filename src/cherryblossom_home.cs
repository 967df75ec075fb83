/*
 * Home scene that, after base setup, starts or keeps the active level's music.
 */
using UnityEngine;

public class cherryblossom_home : cherryblossom_base {

	public override void on_start()
	{
		base.on_start ();
		CherryblossomSceneLevel.get_active ().init_music ();
	}
}
