/*
 * Per-object data read by the eat, pickup and health display code.
 */
using UnityEngine;

public class BehaviourProperties : MonoBehaviour {
	
	public float health;
	public bool eatable;
	public bool carriable;
}
