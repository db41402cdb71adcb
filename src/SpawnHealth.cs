/*
 * Each physics step, with probability chanceToSpawn, spawns a MedicBox resource at a random x
 * within ±spawnLoactionX and height spawnLoactionY.
 */
using UnityEngine;

public class SpawnHealth : MonoBehaviour
{
	public float spawnLoactionX;
	public float spawnLoactionY;
	
	public float chanceToSpawn;
	
	public void FixedUpdate()
	{
		if (Random.value < chanceToSpawn)
		{
			Instantiate(Resources.Load("MedicBox"), new Vector3(Random.Range(-spawnLoactionX, spawnLoactionX), spawnLoactionY, 0), Quaternion.identity);
		}
	}
}
