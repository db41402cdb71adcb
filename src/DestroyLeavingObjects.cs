/*
 * Destroys any object whose collider leaves this object's 3D trigger.
 */
using UnityEngine;


public class DestroyLeavingObjects : MonoBehaviour 
{
	
	private void OnTriggerExit(Collider other)
	{
		Destroy(other.gameObject);
	}
}
