/*
 * Move action: pushes this object along x toward the mouse's world x, and returns false in both
 * branches so later actions still run.
 */
using UnityEngine;

public class ActionMove : MonoBehaviour, IAction {
	
	public float maxForce;
	public float forceMultiplier;
	
	// Use this for initialization
	public void Start () 
	{
	}
	
	public bool Action(GameObject selectedObject, GameObject targetedObject)
	{
		if (rigidbody2D == null)
		{
			print ("Need rigidbody2D");
			return false;	
		}
		
		float force = 0;
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		force = (pos.x - transform.position.x) * forceMultiplier;
		// E.g. a gap of 4 with multiplier 10 gives 40, clamped to 25 when maxForce is 25.
		force = Mathf.Clamp(force, -maxForce, maxForce);
		rigidbody2D.AddForce(new Vector2(force, 0));
		return false;
	}
}
