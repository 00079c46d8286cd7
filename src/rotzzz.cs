using UnityEngine;

public class rotzzz : MonoBehaviour {
	public int SpinSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns SpinSpeed degrees each frame about the object's own Y axis.
		transform.Rotate (0,SpinSpeed,0);
	
	}
}
