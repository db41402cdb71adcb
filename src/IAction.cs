/*
 * Contract for click actions; returning true stops ActionHandler trying further ones.
 */
using UnityEngine;

public interface IAction {

	bool Action(GameObject selectedObject, GameObject targetedObject);
}
