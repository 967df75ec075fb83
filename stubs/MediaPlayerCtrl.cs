// Stand-in for the movie player plug-in's component, a renderer: nothing is decoded or drawn.
// It records and prints what it is told to load, play and release, and names the movie as the
// texture of its object's material while it plays.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public bool m_bLoop;
	public string m_strFileName;

	public void Load(string strFileName)
	{
		m_strFileName = strFileName;
		Engine.record("MediaPlayerCtrl.Load(" + strFileName + ")");
	}

	public void Play()
	{
		renderer.material.mainTexture = new Texture2D { name = m_strFileName };
		Engine.record("MediaPlayerCtrl.Play(" + m_strFileName + (m_bLoop ? ", loop)" : ")"));
	}

	public void Stop()
	{
		Engine.record("MediaPlayerCtrl.Stop(" + m_strFileName + ")");
	}

	public void UnLoad()
	{
		renderer.material.mainTexture = null;
		Engine.record("MediaPlayerCtrl.UnLoad(" + m_strFileName + ")");
	}
}
