/*
 * Each physics step, with probability chanceToSpawn, spawns one of three wood resources at x =
 * ±spawnLoactionX, y 0, pushed along x with the sign opposite its spawn x.
 */
using UnityEngine;

public class SpawnWood : MonoBehaviour
{
	public float spawnLoactionX;
	
	public float chanceToSpawn;
	
	public void FixedUpdate()
	{
		if (Random.value < chanceToSpawn)
		{
			string type = "Wood1";
			float chosen = Random.value;
			// Later checks override earlier ones: below 0.33 gives Wood3, 0.33 to 0.66 Wood2,
			// above that Wood1.
			if (chosen < 0.66)
			{
				type = "Wood2";
			}
			if (chosen < 0.33)
			{
				type = "Wood3";
			}
			if (Random.value < 0.5)
			{
				GameObject wood = (GameObject)Instantiate(Resources.Load(type), new Vector3(spawnLoactionX, 0, 0), Quaternion.identity);
				wood.rigidbody2D.AddForce(new Vector2(Random.Range(-70f, -20f), 0));
			}
			else
			{
				GameObject wood = (GameObject)Instantiate(Resources.Load(type),new Vector3(-spawnLoactionX, 0, 0), Quaternion.identity);
				wood.rigidbody2D.AddForce(new Vector2(Random.Range(20f, 70f), 0));
			}
		}
	}
}
