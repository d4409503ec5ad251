/*
 * Each frame shows only the creature whose index equals GameMaster.crID and shows either the play
 * or the unlock button by crIsUnlocked. It fires the Pop trigger once whenever the static doPop is
 * set.
 */
using UnityEngine;

public class CreaturePreview : MonoBehaviour {

	public bool crIsUnlocked;

	public static bool doPop;

	public GameObject[] creatures; //same order as GameMaster.crID

	public GameObject playBut,unlockBut;

	Animator anim;

	void Start () {
		anim = GetComponent<Animator> ();
	}

	void Update () {
		for (int i = 0; i < creatures.Length; i++) {
			creatures [i].SetActive (i == GameMaster.crID);
		}

		playBut.SetActive (crIsUnlocked);
		unlockBut.SetActive (!crIsUnlocked);

		if (doPop) {
			anim.SetTrigger ("Pop");
			doPop = false;
		}
	}
}
