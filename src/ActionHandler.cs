/*
 * Holds the selected and targeted objects, which Selectable components set from clicks, and on
 * each frame the right mouse button is held it runs the selected object's IAction components in
 * order until one returns true. The target is cleared after every attempt, so while the button
 * stays held, later frames act with no target until a new one is clicked.
 */
using UnityEngine;

public class ActionHandler : MonoBehaviour {

	private GameObject _selectedObject;
	private GameObject _targetedObject;
	
	private GameObject _actionSelected;
	
	public void SetSelectedObject(GameObject selectedObject)
	{
		_selectedObject = selectedObject;
	}
	
	/// <summary>
	/// Returns 0 when nothing is selected or the selection lacks BehaviourProperties.
	/// </summary>
	public float GetSelectedHealth() 
	{
		if (_selectedObject == null)
		{
			return 0;
		}
		BehaviourProperties props = (BehaviourProperties)_selectedObject.GetComponent(typeof(BehaviourProperties));
		if (props == null)
		{
			return 0;
		}
		
		return props.health;
	}
	
	public void SetTargetedObject(GameObject targetedObject)
	{
		_targetedObject = targetedObject;
	}
	
	public bool IsSelectedObject(GameObject maybeSelectedObject)
	{
		return maybeSelectedObject == _selectedObject;
	}
	
	// LateUpdate is called once per frame, after the clicks are taken in Update
	public void LateUpdate() 
	{
		if (Input.GetMouseButton(0))
		{
		}
		if (Input.GetMouseButton(1))
		{
			DoActionOnTarget();
		}
	}
	
	// Perform the actions of the selected object on the target
	private void DoActionOnTarget()
	{
		if (_selectedObject == null)
		{
			return;
		}
		Component[] comps = _selectedObject.GetComponents(typeof(IAction));
		foreach (Component comp in comps)
		{
			IAction action = (IAction)comp;
			if (action.Action(_selectedObject, _targetedObject))
			{
				break;
			}
		}
		
		_targetedObject = null;
	}
}
