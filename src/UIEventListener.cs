/*
 * Sends clicks, toggles and Start (with _start added) as EventManager events named after this
 * GameObject, passing the object itself as data.
 */
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	
	// Interactivity
	public void on_click()
	{
		EventManager.get_instance().execute(gameObject.name, gameObject);
	}
	
	public void on_toggle()
	{
		EventManager.get_instance().execute(gameObject.name, gameObject);
	}
	
	void Start()
	{
		EventManager.get_instance().execute(gameObject.name + "_start", gameObject);
	}
	
}
