/*
 * Credits coins on a reward screen: a fixed 200 when isReward is set, otherwise a random present
 * shown in coinText. Both coroutines play the cash sound after 0.6 s, add the coins 0.2 s later
 * and save "Coins" 0.1 s after that. The buttons leave through GameMaster's fade-and-load
 * routines.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;


public class RewardSceneScript : MonoBehaviour {

	GameMaster gmObject;

	public Text coinText;

	public bool isReward;

	int presentWorth;

	SoundSourceScript ssObject;

	void Start () {
		ssObject = GameObject.Find ("SoundSource").GetComponent<SoundSourceScript> ();
		gmObject = GameObject.Find ("GameMaster").GetComponent<GameMaster> ();

		if (isReward) {
			StartCoroutine (GiveMoney());

		} else {
			// The int Random.Range excludes its upper bound, so a present is worth 120 to 159
			// coins.
			presentWorth = Random.Range (120, 160);
			coinText.text = "" + presentWorth;
			StartCoroutine (GivePresent());
		}
	}

	IEnumerator GivePresent () {
		yield return new WaitForSeconds (0.6f);
		ssObject.SCash ();
		yield return new WaitForSeconds (0.2f);
		GameMaster.totalCoins += presentWorth;
		yield return new WaitForSeconds (0.1f);
		PlayerPrefs.SetInt ("Coins", GameMaster.totalCoins);
	}

	IEnumerator GiveMoney () {
		yield return new WaitForSeconds (0.6f);
		ssObject.SCash ();
		yield return new WaitForSeconds (0.2f);
		GameMaster.totalCoins += 200;
		yield return new WaitForSeconds (0.1f);
		PlayerPrefs.SetInt ("Coins", GameMaster.totalCoins);
	}

	void Update () {
	
	}

	public void Play () {
		gmObject.ToStage ();
	}
	public void Creature () {
		GameMaster.menuPoint = 2;
		gmObject.ToMain ();
	}
	public void Home () {
		GameMaster.menuPoint = 1;
		gmObject.ToMain ();
	}
}
