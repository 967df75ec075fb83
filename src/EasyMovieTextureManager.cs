using UnityEngine;

/// <summary>
/// Lazily created singleton playing one movie at a time through the movie player component on a
/// target object's material.
/// </summary>
public class EasyMovieTextureManager
{

	MediaPlayerCtrl player = null;

	#region Singleton 
	protected static EasyMovieTextureManager instance = null;

	private EasyMovieTextureManager()
	{
	}

	#endregion

	public static EasyMovieTextureManager get_instance()
	{
		if (instance == null) {
			instance = new EasyMovieTextureManager();
		}
		return instance;
	}

	public void load_and_play(string name, bool loop, bool auto_play, GameObject target, bool reserved)
	{
		on_destroy();

		player = target.GetComponent<MediaPlayerCtrl>();
		if (player == null) {
			player = target.AddComponent<MediaPlayerCtrl>();
		}

		player.m_bLoop = loop;
		player.Load(name);
		if (auto_play) {
			player.Play();
		}
	}

	/// <summary>
	/// Stops and releases the current movie; a player destroyed with its level is left alone.
	/// </summary>
	public void on_destroy()
	{
		if (player != null) {
			player.Stop();
			player.UnLoad();
		}
		player = null;
	}
}
