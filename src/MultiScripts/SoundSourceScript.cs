/*
 * Plays the cash clip at the world origin unless sound is off.
 */
using UnityEngine;

public class SoundSourceScript : MonoBehaviour {

	public AudioClip cashSound;

	public void SCash () {
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (cashSound, Vector3.zero);
		}
	}
}
