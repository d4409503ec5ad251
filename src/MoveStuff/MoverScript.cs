/*
 * Moves each track block along z at the shared WorldManager.speed and places new blocks 40 units
 * beyond the last registered one.
 */
using UnityEngine;


public class MoverScript : MonoBehaviour {

	public float speed;

	public bool initBlock;

	public bool doMove;

	void Start () {
	
		if (initBlock == false) {
			transform.position = new Vector3 (0f, 0f, WorldManager.endOfLine.transform.position.z + 40f);
		}

	}
	

	void Update () {
		transform.position += new Vector3 (0f, 0f, WorldManager.speed*Time.deltaTime);
	}

	/// <summary>
	/// Touching a "Spawn" trigger makes this block the new endOfLine and allows another spawn.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Spawn") {
			WorldManager.canSpawn = true;
			WorldManager.endOfLine = gameObject.transform;
		}
		if (other.gameObject.tag == "KillCube") {
			Destroy (gameObject);
		}
	}
}
