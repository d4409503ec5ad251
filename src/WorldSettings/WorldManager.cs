using UnityEngine;

public class WorldManager : MonoBehaviour {

	public static float speed; //negative: the blocks come toward the player
	public static bool canSpawn;
	public static Transform endOfLine; //last block of the line

	public float worldSpeed;

	public GameObject[] blocks;

	void Start () {
		speed = worldSpeed;
		canSpawn = false;
	}

	void Update () {
		if (canSpawn) {
			Instantiate (blocks [Random.Range (0, blocks.Length)], Vector3.zero, Quaternion.identity);
			canSpawn = false;
		}
	}
}
