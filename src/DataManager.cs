/*
 * Loads the link and scene level lists from two JSON resources into a lazily built shared
 * instance. Each init call replaces both lists with fresh objects.
 */
using System.Collections.Generic;

public class DataManager
{

	public List<CherryblossomLinkLevel> link_levels;
	public List<CherryblossomSceneLevel> scene_levels;

	#region Singleton 
	protected static DataManager instance = null;

	private DataManager()
	{
	}

	#endregion

	public void init()
	{
		init_levels();
	}

	public static DataManager get_instance()
	{
		if (instance == null) {
			instance = new DataManager();
		}
		return instance;
	}

	public void init_levels()
	{
		// Link init is not rerun here; Core.init_data does that.
		link_levels = simple_json.JsonFill.create_from_resource<List<CherryblossomLinkLevel>>("Levels/CherryblossomLinkLevel");
		scene_levels = simple_json.JsonFill.create_from_resource<List<CherryblossomSceneLevel>>("Levels/CherryblossomSceneLevel");
	}
}
