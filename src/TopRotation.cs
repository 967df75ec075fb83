/*
 * Random Y turn; static v holds whichever angle the latest Awake chose.
 */
using UnityEngine;

public class TopRotation : MonoBehaviour
{
	static float v = 0;

	void Awake(){
		v = Random.Range(0,360);
	}

	void Start ()
	{
		transform.localRotation = Quaternion.Euler(0, v, 0);
	}
}
