/*
 * Shows a rating prompt on the third, fifth and eighth launch unless the player declined or
 * already rated, and hides mainM while the prompt is up. Otherwise the prompt deactivates itself.
 */
using UnityEngine;


public class PleaseRate : MonoBehaviour {

	Animator anim;
	public GameObject mainM;

	void Awake () {
		anim = GetComponent<Animator> ();

		if (!GameMaster.noRate && GameMaster.ratedAlready == 0) {
			if (GameMaster.nrOfBootUps == 3 || GameMaster.nrOfBootUps == 5 || GameMaster.nrOfBootUps == 8) {
				anim.SetTrigger ("Dialog");
				mainM.SetActive (false);
			} else {
				gameObject.SetActive (false);
			}
		} else {
			gameObject.SetActive (false);
		}
	}
	
	void Update () {
		if (!GameMaster.noRate && GameMaster.ratedAlready == 0) {
			if (GameMaster.nrOfBootUps == 3 || GameMaster.nrOfBootUps == 5 || GameMaster.nrOfBootUps == 8) {
				mainM.SetActive (false);
			}
		} else {
			mainM.SetActive (true);
		}
	}

	/// <summary>
	/// noRate is only set for this session, because GameMaster.Start sets it again only when
	/// "Rated" is 1.
	/// </summary>
	public void NoMoreRate () {
		GameMaster.noRate = true;
		gameObject.SetActive (false);
		mainM.SetActive (true);
	}

	public void RateGO () {
		GameMaster.ratedAlready = 1;
		PlayerPrefs.SetInt ("Rated", 1);
		Application.OpenURL("market://details?id=com.example.CubyCreaturesRunning");
	}
}
