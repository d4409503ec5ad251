/*
 * Spins its transform about the y axis at speed degrees per second.
 */
using UnityEngine;


public class Rotate : MonoBehaviour {

	public float speed;

	void Start () {
	
	}
	

	void Update () {
		transform.Rotate (0f,speed * Time.deltaTime,0f);
	}
}
