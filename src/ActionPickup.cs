/*
 * Pickup action: stores a carriable target in this object's CarryCompartment when it lies within
 * pickupDistance in x and y and the compartment is empty.
 */
using UnityEngine;

public class ActionPickup : MonoBehaviour, IAction {
	
	public float pickupDistance;
	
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
		if (target == null || !target.carriable)
		{
			return false;
		}
		
		float dist = transform.position.Vector2Subtract(targetedObject.transform.position).magnitude;
		
		if (dist < pickupDistance)
		{
			CarryCompartment compart = (CarryCompartment)GetComponent(typeof(CarryCompartment));
			if (compart == null)
			{
				print ("Need to add a CarryCompartment");
				return false;
			}
			// A full compartment falls through to false, so another action can still handle the
			// same click.
			if (compart.CanStoreObject())
			{
				compart.StoreCarryObject(targetedObject);
				return true;
			}
		}
		return false;
	}
	
	
}
