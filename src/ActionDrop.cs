/*
 * Drop action: if the CarryCompartment holds an item, it takes the first platform anchor within
 * dropDistance (x and y only) and has the compartment release the item there, returning that
 * call's result.
 */
using UnityEngine;

public class ActionDrop : MonoBehaviour, IAction {
	
	public float dropDistance;
	
	private GameObject[] platformAncors;
	
	// Use this for initialization
	public void Start () 
	{
		platformAncors = GameObject.FindGameObjectsWithTag("PlatformAncor");
	}
	
	public bool Action(GameObject selectedObject, GameObject targetedObject)
	{
		CarryCompartment compart = (CarryCompartment)GetComponent(typeof(CarryCompartment));
		if (compart == null)
		{
			print ("Need to add a CarryCompartment");
			return false;
		}
		
		if (!compart.CanRestoreObject())
		{
			return false;
		}
		
		// Anchors are looked up again here in case Action runs before Start has filled the array.
		if (platformAncors == null)
		{
			platformAncors = GameObject.FindGameObjectsWithTag("PlatformAncor");
		}
		foreach (GameObject anchor in platformAncors)
		{
			float dist = anchor.transform.position.Vector2Subtract(transform.position).magnitude;
			if (dist < dropDistance)
			{
				if (compart.RestoreCarryObject(anchor))
				{
					return true;
				}
				else
				{
					print ("Error: cannot drop item");
					return false;
				}
			}
		}
		return false;
	}
}
