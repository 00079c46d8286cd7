/*
 * Each physics step spins the object about x and pushes it up, and left at half that force; thrust
 * drops by 11 per step while positive.
 */
using UnityEngine;

public class BottleThrow : MonoBehaviour
{
	public float thrust;
	public Rigidbody rb;
	public float rotationSpeed;
	void Start ()
	{
		rb = GetComponent<Rigidbody>();
	
	}
	void FixedUpdate ()
	{
		transform.Rotate(Vector3.right*Time.deltaTime*rotationSpeed);
		rb.AddForce (Vector3.up * thrust * Time.deltaTime);
		rb.AddForce(Vector3.left*thrust/2*Time.deltaTime);

		if (thrust > 0) {
			thrust -= 11;
		}
	}
}
