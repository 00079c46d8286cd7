/*
 * Spawns one randomly chosen prefab from bottles at this object's position and rotation right
 * away, then again every spawnTime seconds.
 */
using UnityEngine;

public class BottleSpawner : MonoBehaviour
{
	public GameObject[] bottles;
	
	int randomBottle;
	
	public int spawnTime;
	// Use this for initialization
	void Start ()
	{
		InvokeRepeating ("Spawn", 0, spawnTime);

	}
	
	void Spawn ()
	{
		
		randomBottle = Random.Range (0, bottles.Length);
		Instantiate (bottles [randomBottle], transform.position, transform.rotation);
	}
}
