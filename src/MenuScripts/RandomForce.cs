/*
 * Applies one random force at Start, mainly upward, with random sideways and negative z parts.
 */
using UnityEngine;

public class RandomForce : MonoBehaviour {

	Rigidbody rigi;

	void Awake () {
		rigi = GetComponent<Rigidbody> ();
	}

	void Start () {
	
		rigi.AddForce (Random.Range (-200, 200), Random.Range (600, 700), Random.Range (-20, -50));

	}
	

	void Update () {
	
	}
}
