/*
 * Moves this object around a closed loop of three waypoints, 1 → 2 → 3 → 1. Each frame it turns
 * smoothly toward the current waypoint and steps toward it at speed units per second. One of three
 * flags picks the current target, and Start sets the first so the loop begins at position1.
 */
using UnityEngine;

public class IMove : MonoBehaviour {

	public GameObject position1;
	public GameObject position2;
	public GameObject position3;
	
	private bool P1;
	private bool P2;
	private bool P3;	
	
	public int speed;
	// Use this for initialization
	void Start () {
		P1 = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(P1){
			
			Vector3 dir = position1.transform.position;
			// The rotation blends toward the facing direction at rate deltaTime × 2, so turning is
			// gradual while the movement below is direct.
			Quaternion newRotation = Quaternion.LookRotation(dir-transform.position, Vector3.up ); 
			transform.rotation = Quaternion.Slerp( transform.rotation, newRotation, Time.deltaTime *2);     
			transform.position = Vector3.MoveTowards(transform.position, position1.transform.position, Time.deltaTime * speed );
		}
		
	   else if(P2){			
			Vector3 dir = position2.transform.position;
			Quaternion newRotation = Quaternion.LookRotation(dir-transform.position, Vector3.up );        
			transform.rotation = Quaternion.Slerp( transform.rotation, newRotation, Time.deltaTime *2);     
			transform.position = Vector3.MoveTowards(transform.position, position2.transform.position, Time.deltaTime * speed );
		}
		
		else if(P3){		
			
			Vector3 dir = position3.transform.position;
			Quaternion newRotation = Quaternion.LookRotation(dir-transform.position, Vector3.up );        
			transform.rotation = Quaternion.Slerp( transform.rotation, newRotation, Time.deltaTime *2);     
			transform.position = Vector3.MoveTowards(transform.position, position3.transform.position, Time.deltaTime * speed );
		}
		
		// A waypoint counts as reached inside a ±3 square on x and z; height is ignored. The three
		// checks run in order, so if the object is within 3 of two waypoints at once, the later
		// check wins.
		if(transform.position.x <=   position1.transform.position.x +3
			&& transform.position.x >=   position1.transform.position.x -3
			&& transform.position.z <=   position1.transform.position.z+3
			&& transform.position.z >=   position1.transform.position.z-3){
			P2 = true;
		   	P1 = false;
			P3 = false;			
		}
		
		if(transform.position.x <=   position2.transform.position.x +3
			&& transform.position.x >=   position2.transform.position.x -3
			&& transform.position.z <=   position2.transform.position.z+3
			&& transform.position.z >=   position2.transform.position.z-3){
			P2 = false;
		   	P1 = false;
			P3 = true;			
		}
		if(transform.position.x <=   position3.transform.position.x +3
			&& transform.position.x >=   position3.transform.position.x -3
			&& transform.position.z <=   position3.transform.position.z+3
			&& transform.position.z >=   position3.transform.position.z-3){
			P2 = false;
		   	P1 = true;
			P3 = false;		
		}

	}
}
