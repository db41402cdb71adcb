/*
 * Holds at most one carried object, parking it at hiddingPlace with zero velocity on each physics
 * step until RestoreCarryObject releases it at an anchor.
 */
using UnityEngine;

public class CarryCompartment : MonoBehaviour {
	
	public Vector3 hiddingPlace;
	
	private GameObject carryItem;
	
	// Use this for initialization
	public void Start () 
	{
	
	}
	
	public void StoreCarryObject(GameObject objToStore)
	{
		carryItem = objToStore;
	}
	
	public bool CanStoreObject()
	{
		if (carryItem == null)
		{
			return true;
		}
		return false;
	}
	
	public bool CanRestoreObject()
	{
		if (carryItem == null)
		{
			return false;
		}
		return true;
	}
	
	public bool RestoreCarryObject(GameObject anchor)
	{
		if (carryItem == null)
		{
			return false;
		}
		GameObject obj = carryItem;
		// Cleared before the item is handled, so the compartment is empty afterwards.
		carryItem = null;
		// Wood-tagged items are destroyed to extend the anchor's platform; others are moved onto
		// the anchor with velocity cleared.
		if (obj.tag == "Wood")
		{
			Destroy(obj);
			PlatformAncor ancor = (PlatformAncor)anchor.GetComponent(typeof(PlatformAncor));
			ancor.BuildPlatform();
		}
		else
		{
			obj.rigidbody2D.velocity = Vector2.zero;
			obj.transform.position = anchor.transform.position;
		}
		return true;
	}
	
	
	// FixedUpdate is called once per physics step
	private void FixedUpdate() 
	{
		if (carryItem != null)
		{
			carryItem.transform.position = hiddingPlace;
			carryItem.rigidbody2D.velocity = Vector2.zero;
		}
	}
}
