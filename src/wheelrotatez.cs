using UnityEngine;

public class wheelrotatez : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fixed 3 degrees per frame about local Z; 60 fps gives 180 per second.
		transform.Rotate (0, 0, 3);
	
	}
}
