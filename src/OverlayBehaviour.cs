/*
 * Fades the attached renderer, text and image by Core.to_visiblity each frame and shows
 * Core.to_title in a font chosen by language, so the link title appears as a link fills.
 * Components come from Start, and missing ones are skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverlayBehaviour : MonoBehaviour
{

	// UI references
	Text text = null;
	Image image = null;

	// Use this for initialization
	void Start()
	{
		text = gameObject.GetComponent<Text>();
		image = gameObject.GetComponent<Image>();
	}

	// Update is called once per frame
	void Update()
	{

		// initial transparency
		if (renderer != null && renderer.material != null) {
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, Core.get_instance().to_visiblity);
		}

		// Text update
		if (text != null) {

			text.color = new Color(text.color.r, text.color.g, text.color.b, Core.get_instance().to_visiblity);
			text.text = Core.get_instance().to_title;

			if (Core.get_instance().english) {
				text.font = Resources.Load("Fonts/Arial Narrow Bold") as Font;
			} else {
				text.font = Resources.Load("Fonts/AlBayan") as Font;
			}
		}

		// Image update
		if (image != null) {
			image.color = new Color(image.color.r, image.color.g, image.color.b, Core.get_instance().to_visiblity);
		}
	}

}
