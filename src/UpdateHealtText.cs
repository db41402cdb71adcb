/*
 * Shows the selected object's health each frame, or 0 when nothing with BehaviourProperties is
 * selected.
 */
using UnityEngine;

public class UpdateHealtText : MonoBehaviour 
{
	public GameObject gameController;

	// Update is called once per frame
	private void Update () 
	{
		ActionHandler handler = (ActionHandler)gameController.GetComponent(typeof(ActionHandler));
		float health = handler.GetSelectedHealth();
		guiText.text = "Health: " + health;
	}
}
