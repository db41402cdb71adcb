using UnityEngine;

public class LoseHealth : MonoBehaviour
{
	public float healthLossInWater;
	
	public float healthLoss;
	
	private BehaviourProperties properties;
	
	// Use this for initialization
	private void Start () 
	{
		properties = (BehaviourProperties)GetComponent(typeof(BehaviourProperties));
	}
	
	// FixedUpdate is called once per physics step
	private void FixedUpdate () 
	{
		properties.health -= healthLoss;
		// Below y zero counts as water, where both losses apply each step.
		if (transform.position.y < 0)
		{
			properties.health -= healthLossInWater;
		}
		// Exactly zero health survives; only negative health destroys the object.
		if (properties.health < 0)
		{
			Destroy(transform.gameObject);
		}
	}
}
