/*
 * Mirrors Core's hotspot fields onto the attached text, image, raw image, renderer and audio each
 * frame, and plays the hotspot clip when Core.hotspot_audio_play asks. Components are looked up
 * once in Start, and any that are missing are skipped. hotspot_visiblity becomes the alpha of
 * every visual part, and a negative value also stops audio.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HotspotBehaviour : MonoBehaviour
{

	// UI references
	Text text = null;
	Image image = null;
	RawImage raw_image = null;
	AudioSource audio_source = null;
	/// <summary>
	/// Last loaded image name, so the texture reloads only when Core.hotspot_image changes.
	/// </summary>
	string image_path = string.Empty;
	string audio_path = string.Empty;

	public static List<string> played_audios = new List<string>();

	public static void clear_played_audios()
	{
		played_audios.Clear();
	}

	// Use this for initialization
	void Start()
	{
		text = gameObject.GetComponent<Text>();
		image = gameObject.GetComponent<Image>();
		raw_image = gameObject.GetComponent<RawImage>();
		audio_source = gameObject.GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update()
	{

		// initial transparency
		if (renderer != null && renderer.material != null) {
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, Core.get_instance().hotspot_visiblity);
		}

		// Text update
		if (text != null) {

			text.color = new Color(text.color.r, text.color.g, text.color.b, Core.get_instance().hotspot_visiblity);
			text.text = Core.get_instance().hotspot_text;

			if (Core.get_instance().english) {
				text.alignment = TextAnchor.UpperLeft;
				text.horizontalOverflow = HorizontalWrapMode.Wrap;
				text.font = Resources.Load("Fonts/Arial Narrow Bold") as Font;
			} else {
				text.alignment = TextAnchor.UpperRight;
				text.horizontalOverflow = HorizontalWrapMode.Overflow;
				text.font = Resources.Load("Fonts/AlBayan") as Font;
			}

		}

		// Image update
		if (image != null) {
			image.color = new Color(image.color.r, image.color.g, image.color.b, Core.get_instance().hotspot_visiblity);
			image.rectTransform.sizeDelta = new Vector2(0, 0);
		}
		// Raw Image update
		if (raw_image != null) {
			raw_image.color = new Color(raw_image.color.r, raw_image.color.g, raw_image.color.b, Core.get_instance().hotspot_visiblity);
			if (image_path != Core.get_instance().hotspot_image) {
				image_path = Core.get_instance().hotspot_image;
				// A name with no matching texture leaves texture null.
				raw_image.texture = Resources.Load("Textures/nofilter/hotspot/" + image_path) as Texture2D;
			}
		}

		// Stop audio when this hotspot is not focused (active)
		if (audio_source && Core.get_instance().hotspot_visiblity < 0) {
			audio_path = string.Empty;
			audio_source.Stop();
		}

	}

	public void play_audio()
	{
		// Does nothing when commentary is off or there is no AudioSource. The path picks the
		// english or arabic folder by language.
		if (audio_source && Core.get_instance().audio_commentary) {

			string path = "";
			if (Core.get_instance().english) {
				path = "Sounds/hotspot/english/" + Core.get_instance().hotspot_audio;
			} else {
				path = "Sounds/hotspot/arabic/" + Core.get_instance().hotspot_audio;
			}
			audio_path = path;
			var audio_clip = Resources.Load(audio_path) as AudioClip;

			// A missing clip leaves the source untouched, and a source that is already playing is
			// not restarted.
			if (audio_clip != null) {
				audio_source.clip = audio_clip;
				audio_source.loop = false;

				if (!audio_source.isPlaying) {
					audio_source.Play();
				}
			}
		}
	}

}
