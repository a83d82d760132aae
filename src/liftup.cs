/*
 * Enables the parent object's Animator when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class liftup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.transform.tag == "Player") {
			gameObject.transform.parent.gameObject.GetComponent<Animator> ().enabled = true;
		}
	}
	void Update () {
		
	}
}
