using UnityEngine;

public class SoundSourceScript : MonoBehaviour {

	public AudioClip cashSound;

	public void SCash () {
		if (GameMaster.isSoundOn == 0) {
			AudioSource.PlayClipAtPoint (cashSound, Vector3.zero);
		}
	}
}
