using UnityEngine;

public class ZAxisRotator : MonoBehaviour 
{
	public int totationValue;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Degrees per frame, not scaled by deltaTime, so spin speed follows frame rate.
		transform.Rotate (0, 0, totationValue);
	}
}
