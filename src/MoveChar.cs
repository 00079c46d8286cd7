/*
 * Walks the object back and forth between two target points at a fixed height. It faces its
 * starting yaw on the way out and is turned 180 degrees on the way back. Two flags pick the
 * direction and swap once the object is within 5 units of the current target.
 */
using UnityEngine;

public class MoveChar : MonoBehaviour {
	public GameObject MoveToPos,MoveToBackPos;
	public float SpeedToMove;
	public bool CanMoveFront,CanMoveBack;
	public float StartingRotation,InitailYPos;

	// Use this for initialization
	void Start () {
		CanMoveFront = true;
		CanMoveBack = false;
		StartingRotation = transform.eulerAngles.y;
		InitailYPos = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		if(CanMoveFront)
		{
			transform.eulerAngles = new Vector3(transform.eulerAngles.x,  StartingRotation,transform.eulerAngles.z);
			// Step length is SpeedToMove times the frame time; for example, a speed of 10 at 0.02
			// seconds moves 0.2 units.
			transform.position = Vector3.MoveTowards(transform.position,MoveToPos.transform.position,Time.deltaTime*SpeedToMove);
			// Y is pinned to the starting height, so targets at other heights steer only on X and
			// Z.
			transform.position = new Vector3(transform.position.x,InitailYPos,transform.position.z);
		}
		if(Vector3.Distance(transform.position,MoveToPos.transform.position) < 5 && CanMoveFront){
			CanMoveFront = false;
			CanMoveBack = true;
		}

		if(Vector3.Distance(transform.position,MoveToBackPos.transform.position) < 5 && CanMoveBack){
			CanMoveFront = true;
			CanMoveBack = false;
		}
		// This runs after the switch checks, so the frame that flips direction already takes a
		// step back.
		if(CanMoveBack)
		{
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, StartingRotation + 180, transform.eulerAngles.z);
			transform.position = Vector3.MoveTowards(transform.position,MoveToBackPos.transform.position,Time.deltaTime*SpeedToMove);
			transform.position = new Vector3(transform.position.x,InitailYPos,transform.position.z);		
		}
	}
}
