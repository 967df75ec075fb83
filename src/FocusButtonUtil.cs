using System;
using UnityEngine;

public class FocusButtonUtil
{
	/// <summary>
	/// Creates the prefab at position with a gaze collider of radius size. Gazing at it for
	/// duration seconds completes it; hold keeps it full while the gaze stays.
	/// </summary>
	public static GameObject create_focus_button(Vector3 position, Action<GameObject> on_complete, float duration, float size, string prefab, bool reserved,
		Action<GameObject, FocusButton> on_focus, Action<GameObject, FocusButton> on_unfocus, bool hold)
	{
		GameObject button = GameObject.Instantiate(Resources.Load(prefab), position, Quaternion.identity) as GameObject;
		button.AddComponent<SphereCollider>().radius = size;

		FocusButton focus_button = button.AddComponent<FocusButton>();
		focus_button.on_complete = on_complete;
		focus_button.on_focus = on_focus;
		focus_button.on_unfocus = on_unfocus;
		focus_button.duration = duration;
		focus_button.hold = hold;
		return button;
	}
}

/// <summary>
/// Fills while the main camera looks through its collider and empties at the same rate when it
/// does not; on_complete is called each time the filling reaches full.
/// </summary>
public class FocusButton : MonoBehaviour
{
	public Action<GameObject> on_complete;
	public Action<GameObject, FocusButton> on_focus;
	public Action<GameObject, FocusButton> on_unfocus;
	public float duration;
	public bool hold;

	float filling = 0;

	public float current_filling()
	{
		return filling;
	}

	void Update()
	{
		if (is_focused()) {
			bool was_full = filling >= 1;
			filling = Math.Min(1f, filling + Time.deltaTime / duration);

			if (on_focus != null) {
				on_focus(gameObject, this);
			}

			if (filling >= 1 && !was_full) {
				if (on_complete != null) {
					on_complete(gameObject);
				}
				// without hold the button starts again
				if (!hold) {
					filling = 0;
				}
			}
		} else if (filling > 0) {
			filling = Math.Max(0f, filling - Time.deltaTime / duration);

			if (on_unfocus != null) {
				on_unfocus(gameObject, this);
			}
		}
	}

	bool is_focused()
	{
		Camera eye = Camera.main;
		if (eye == null) {
			return false;
		}

		// the gaze ray passes within the collider's radius of the button
		Vector3 to_button = transform.position - eye.transform.position;
		float along = Vector3.Dot(to_button, eye.transform.forward);
		return along > 0 && (to_button - eye.transform.forward * along).magnitude <= gameObject.GetComponent<SphereCollider>().radius;
	}
}
