/*
 * Lets an object register itself with the GameController's ActionHandler: a left click on it makes
 * it the selection, and a right click makes it the target unless it is already selected. Hits are
 * tested on the x axis only, so a click within selectSize horizontally counts at any height.
 */
using UnityEngine;

public class Selectable : MonoBehaviour {

	public float selectSize;
	
	private ActionHandler _actionHandler;
	
	// Use this for initialization
	private void Start () 
	{
		
		GameObject controller = GameObject.FindGameObjectWithTag("GameController");
		_actionHandler = (ActionHandler)controller.GetComponent(typeof(ActionHandler));
		if (_actionHandler == null)
		{
			print ("Move not found");
			return;
		}
	}
	
	// Update is called once per frame
	private void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			AssignIfSelected();
		}
		if (Input.GetMouseButtonDown(1))
		{
			AssignIfTargeted();
		}
	}
	
	// Checks if mouseclick succeeded on object
	private bool ClickOnObject()
	{
		Vector3 raw = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector2 pos = new Vector2(raw.x, raw.y);
		Vector2 center = new Vector2(transform.position.x, transform.position.y);
		float distance = Mathf.Abs(pos.x - center.x);
		return distance < selectSize;
	}
	
	private void AssignIfTargeted()
	{
		if (ClickOnObject() && !_actionHandler.IsSelectedObject(transform.gameObject))
		{
			// Every Selectable under the cursor runs this, so among overlapping objects the one
			// whose Update runs last is kept.
			_actionHandler.SetTargetedObject(transform.gameObject);
		}
	}
	
	private void AssignIfSelected()
	{
		if (ClickOnObject())
		{
			_actionHandler.SetSelectedObject(transform.gameObject);
		}
	}
}
