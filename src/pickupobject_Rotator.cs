using UnityEngine;

public class pickupobject_Rotator : MonoBehaviour {


	public float x, y, z;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.up * Time.deltaTime*300);
	}
}
