/*
 * Runs the main menu's panel navigation, world unlocking and coin display. Coroutines swap panels:
 * each fires an out trigger, waits 0.5 s, swaps the active panels, stores a position code and
 * fires an in trigger. The Escape key uses that code to step back one level. Update redraws the
 * coin count and unlock state from UnlockManager every frame. Buying a world deducts coins before
 * a short coroutine marks it unlocked. World buttons set GameMaster.stageToLoad and then open
 * creature selection, where butToStage loads the stage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Position codes: 1 is main, 2 is world select, 3 is creature select, 4 is options and 5 is
	/// credits.
	/// </summary>
	public int currentPosition;

	public Text coinCounter;

	public GameObject mainMenu,options,worldSel, credits,creatureSel,rateButton;

	public AudioClip buttonSound,buttonWrong,buttonUnlock;

	public Image butCrypt,butBeach;

	public Color enabledCol,disabledCol;

	public GameObject cryptPlay,cryptUnlock,beachPlay,beachUnlock;

	public int priceCrypt,priceBeach;

	public GameObject payUpPref;

	public Image unCryptBut,unBeachBut,unCreatureBut;


	public Sprite spriteEnabled,spriteDisabled;

	Animator anim;
	GameMaster gmObject;
	UnlockManager umObject;

	void Start () {
		gmObject = GameObject.Find ("GameMaster").GetComponent<GameMaster> ();
		umObject = GameObject.Find ("GameMaster").GetComponent<UnlockManager> ();

		anim = GetComponent<Animator> ();

		// A menuPoint of 1 opens the main panel and 2 opens creature selection, as set by
		// RewardSceneScript before ToMain. GameMaster.Start resets it to 1.
		if (GameMaster.menuPoint == 1) {
			currentPosition = 1;
			mainMenu.SetActive (true);
			anim.SetTrigger ("MainI");
		}

		if (GameMaster.menuPoint == 2) {
			currentPosition = 3;
			creatureSel.SetActive (true);
			anim.SetTrigger ("CreatureI");
		}
	}

	void Update () {
				
		coinCounter.text = "" + GameMaster.totalCoins;

		// A value of 1 means unlocked. Both 0 and the in-purchase value 2 show the locked layout.
		if (umObject.stCrypt == 1) {
			butCrypt.color = enabledCol;
			cryptPlay.SetActive (true);
			cryptUnlock.SetActive (false);
		} else {
			butCrypt.color = disabledCol;
			cryptPlay.SetActive (false);
			cryptUnlock.SetActive (true);
		}
		if (umObject.stBeach == 1) {
			butBeach.color = enabledCol;
			beachPlay.SetActive (true);
			beachUnlock.SetActive (false);
		} else {
			butBeach.color = disabledCol;
			beachPlay.SetActive (false);
			beachUnlock.SetActive (true);
		}

		if (GameMaster.totalCoins >= priceCrypt) {
			unCryptBut.sprite = spriteEnabled;
		} else {
			unCryptBut.sprite = spriteDisabled;
		}

		if (GameMaster.totalCoins >= priceBeach) {
			unBeachBut.sprite = spriteEnabled;
		} else {
			unBeachBut.sprite = spriteDisabled;
		}

		// 500 is the same price that Menu.UnlockCreature charges.
		if (GameMaster.totalCoins >= 500) {
			unCreatureBut.sprite = spriteEnabled;
		} else {
			unCreatureBut.sprite = spriteDisabled;
		}

		// Position 1 has no back target, so Escape does nothing on the main panel.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (currentPosition == 2) {
				backMain ();
			}
			if (currentPosition == 3) {
				backWorld ();
			}
			if (currentPosition == 4) {
				backOptions ();
			}
			if (currentPosition == 5) {
				backCredits ();
			}


		}
	}

	public void Play () {
		StartCoroutine (butPlay());
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	/// <summary>
	/// The 0.5 s wait lets the out animation play before the panel is deactivated.
	/// </summary>
	IEnumerator butPlay () {
		anim.SetTrigger ("MainO");
		yield return new WaitForSeconds (0.5f);
		mainMenu.SetActive (false);
		worldSel.SetActive (true);
		currentPosition = 2;
		anim.SetTrigger ("WorldI");
	}

	public void Credits () {
		StartCoroutine (butCredits());
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	IEnumerator butCredits () {
		anim.SetTrigger ("MainO");
		yield return new WaitForSeconds (0.5f);
		credits.SetActive (true);
		mainMenu.SetActive (false);
	
		currentPosition = 5;
		anim.SetTrigger ("CreditsI");
	}

	public void Options () {
		StartCoroutine (butOptions());
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	IEnumerator butOptions () {
		anim.SetTrigger ("MainO");
		yield return new WaitForSeconds (0.5f);
		options.SetActive (true);
		mainMenu.SetActive (false);
		currentPosition = 4;
		anim.SetTrigger ("OptionI");
	}

	/// <summary>
	/// Erases every PlayerPrefs key, including coins, unlocks and the boot count. The static values
	/// GameMaster already loaded stay in memory until the next launch.
	/// </summary>
	public void Info () {
		PlayerPrefs.DeleteAll ();
	}
		
	public void WorldRiver () {
		StartCoroutine (butWorld());
		// Stage ids 3, 4 and 5 are build indices that GameMaster.GoStage passes to
		// Application.LoadLevel.
		GameMaster.stageToLoad = 3;
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	/// <summary>
	/// One tap either opens an unlocked world or tries to buy a locked one, never both.
	/// </summary>
	public void WorldCrypt () {
		if (umObject.stCrypt == 1) {
			StartCoroutine (butWorld ());
			GameMaster.stageToLoad = 4;
			if (GameMaster.isSoundOff == 0) {
				AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
			}
		}
		if (umObject.stCrypt == 0) {
			if (GameMaster.totalCoins >= priceCrypt) {
				// Setting 2 makes both branches skip until UnlockCrypt finishes, so repeated taps
				// during the 0.2 s wait cannot charge twice.
				umObject.stCrypt = 2;
				// With a price of 300 and 450 coins, 150 remain and are saved at once, before the
				// unlock itself is saved.
				GameMaster.totalCoins -= priceCrypt;
				PlayerPrefs.SetInt ("Coins", GameMaster.totalCoins);
				StartCoroutine (UnlockCrypt ());
				if (GameMaster.isSoundOff == 0) {
					AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
				}
			} else {
				if (GameMaster.isSoundOff == 0) {
					AudioSource.PlayClipAtPoint (buttonWrong, Vector3.zero);
				}
			}
		}
	}

	IEnumerator UnlockCrypt () {
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (buttonUnlock, Vector3.zero);
		}

		Instantiate (payUpPref, transform.position, Quaternion.identity);


		yield return new WaitForSeconds (0.2f);
		umObject.stCrypt = 1;
		// Writing 1 here is what lets the next tap on WorldCrypt open the world.
		PlayerPrefs.SetInt ("stCrypt", 1);
	}

	/// <summary>
	/// Follows the same purchase flow as WorldCrypt, using stBeach, priceBeach and stage 5.
	/// </summary>
	public void WorldBeach () {
		if (umObject.stBeach == 1) {
			StartCoroutine (butWorld ());
			GameMaster.stageToLoad = 5;
			if (GameMaster.isSoundOff == 0) {
				AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
			}
		}
		if (umObject.stBeach == 0) {
			if (GameMaster.totalCoins >= priceBeach) {
				umObject.stBeach = 2;
				GameMaster.totalCoins -= priceBeach;
				PlayerPrefs.SetInt ("Coins", GameMaster.totalCoins);
				StartCoroutine (UnlockBeach ());
				if (GameMaster.isSoundOff == 0) {
					AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
				}
			} else {
				if (GameMaster.isSoundOff == 0) {
					AudioSource.PlayClipAtPoint (buttonWrong, Vector3.zero);
				}
			}
		}
	}
	IEnumerator UnlockBeach () {
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (buttonUnlock, Vector3.zero);
		}

		Instantiate (payUpPref, transform.position, Quaternion.identity);


		yield return new WaitForSeconds (0.2f);
		umObject.stBeach = 1;
		PlayerPrefs.SetInt ("stBeach", 1);
	}

	/// <summary>
	/// Every world choice, including the river, leads to creature selection rather than straight
	/// into the stage.
	/// </summary>
	IEnumerator butWorld () {
		anim.SetTrigger ("WorldO");
		yield return new WaitForSeconds (0.5f);
		worldSel.SetActive (false);

		creatureSel.SetActive (true);
		currentPosition = 3;
		anim.SetTrigger ("CreatureI");
	}

	public void backMain () {
		StartCoroutine (butBackMain());
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	IEnumerator butBackMain () {
		anim.SetTrigger ("WorldO");
		yield return new WaitForSeconds (0.5f);
		worldSel.SetActive (false);
		mainMenu.SetActive (true);
		currentPosition = 1;
		anim.SetTrigger ("MainI");
	}

	public void backWorld () {
		StartCoroutine (butBackWorld());
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	IEnumerator butBackWorld () {
		anim.SetTrigger ("CreatureO");
		yield return new WaitForSeconds (0.5f);
		worldSel.SetActive (true);
		creatureSel.SetActive (false);
		currentPosition = 2;
		anim.SetTrigger ("WorldI");
	}

	public void backOptions () {
		StartCoroutine (butBackOptions());
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	IEnumerator butBackOptions () {
		anim.SetTrigger ("OptionO");
		yield return new WaitForSeconds (0.5f);
		options.SetActive (false);
		mainMenu.SetActive (true);
		currentPosition = 1;
		anim.SetTrigger ("MainI");
	}

	public void backCredits () {
		StartCoroutine (butBackCredits());
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	IEnumerator butBackCredits () {
		anim.SetTrigger ("CreditsO");
		yield return new WaitForSeconds (0.5f);
		credits.SetActive (false);
		mainMenu.SetActive (true);
		currentPosition = 1;
		anim.SetTrigger ("MainI");
	}

	/// <summary>
	/// Loads the stage that the last world button stored in GameMaster.stageToLoad.
	/// </summary>
	public void butToStage () {
		gmObject.ToStage ();
		if (GameMaster.isSoundOff == 0) {
			AudioSource.PlayClipAtPoint (buttonSound, Vector3.zero);
		}
	}

	/// <summary>
	/// Opens the platform's mail handler with a prefilled subject and a body of one escaped space.
	/// </summary>
	public void MailMe () {
		string email = "contact@cubegames.example";
		string subject = MyEscapeURL("Cuby Creatures");
		string body = MyEscapeURL(" ");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	/// <summary>
	/// EscapeURL encodes spaces as '+', but mailto links expect %20, so the plus signs are
	/// replaced.
	/// </summary>
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public void Incompetech () {
		Application.OpenURL ("http://incompetech.com");
	}

	public void CrossPromo () {
		Application.OpenURL ("http://promo.cubegames.example");
	}
}
