/*
 * Eat action: if the target is marked eatable and lies within eatDistance in x and y, its health
 * is added to this object's health and the target is destroyed.
 */
using UnityEngine;

public class ActionEat : MonoBehaviour, IAction {
	
	public float eatDistance;
	
	// Use this for initialization
	public void Start () 
	{
	}
	
	public bool Action(GameObject selectedObject, GameObject targetedObject)
	{
		if (targetedObject == null)
		{
			return false;
		}
		BehaviourProperties target = (BehaviourProperties)targetedObject.GetComponent(typeof(BehaviourProperties));
		BehaviourProperties props = (BehaviourProperties)GetComponent(typeof(BehaviourProperties));
		if (target == null || !target.eatable)
		{
			return false;
		}
		float dist = transform.position.Vector2Subtract(targetedObject.transform.position).magnitude;
		if (dist < eatDistance)
		{
			props.health += target.health;
			Destroy (targetedObject);
			return true;
		}
		// Returning false lets the handler try the selected object's next action.
		return false;
	}
}
