// Stand-in for the headset SDK: the fields that the scripts set. Nothing is tracked or drawn;
// the host turns the head.
using UnityEngine;

public class Cardboard : MonoBehaviour
{
	public bool VRModeEnabled = true;
}

public class CardboardHead : MonoBehaviour
{
	public Transform target;
}
