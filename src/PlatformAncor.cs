/*
 * Spawns a platform copy at the anchor, then shifts the anchor ancorIncrement along x for the next
 * one.
 */
using UnityEngine;

public class PlatformAncor : MonoBehaviour
{
	public float ancorIncrement;
	
	public GameObject platform;
	
	public void BuildPlatform()
	{
		Instantiate(platform, transform.position, Quaternion.identity);
		transform.position = new Vector3(transform.position.x + ancorIncrement, transform.position.y, transform.position.z);
	}
}
