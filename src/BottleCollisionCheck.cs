/*
 * Reacts to a bottle landing on an object tagged "Ground": the first such hit spawns blastParticle
 * at the bottle's position and destroys the bottle, and fails the level unless isFlyBottle is set.
 */
using UnityEngine;

public class BottleCollisionCheck : MonoBehaviour
{
	private bool isActive;
	public GameObject blastParticle;
	public bool isFlyBottle;

	void Start ()
	{
		isActive = true;
	}
	
	void Update ()
	{
	
	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Ground") {
			print (collision.gameObject.tag + " name");
			if (isActive) {
				isActive = false;
				if (!isFlyBottle) {
					GameManager.instance.LevelFailedCall ();
				}
				Instantiate (blastParticle, gameObject.transform.position, Quaternion.identity);	
				Destroy (gameObject);
			}
		}
	}

	void LevelFailed ()
	{
		Application.LoadLevel ("LevelFailedd");
	}
}
