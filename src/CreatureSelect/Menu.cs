/*
 * Drives the creature selection screen. Each public cr* handler stores its creature id in the
 * shared static GameMaster.crID and in PlayerPrefs under "crid". It then sets the preview's
 * unlocked flag and the Animator's "Light" integer from the matching UnlockManager field. Start
 * replays the handler for the stored id, so the screen opens on the last choice. UnlockCreature
 * buys whichever creature crID points at, writing the unlock to both UnlockManager and PlayerPrefs
 * so later handler calls see it.
 */
using UnityEngine;


public class Menu : MonoBehaviour {

	/// <summary>
	/// Both are taken from the object named GameMaster in Start, and every handler except crSheep
	/// reads umObject, so Start must run before any button handler.
	/// </summary>
	GameMaster gmObject;
	UnlockManager umObject;

	public CreaturePreview crPreview;

	public Light spLight;

	/// <summary>
	/// Its "Light" integer is set to 8 when the shown creature is unlocked and to 0 when it is
	/// locked.
	/// </summary>
	public Animator Lighti;

	public ParticleSystem unlockParticle;

	public GameObject payUpTeil;

	/// <summary>
	/// buttonUnlock plays after a successful purchase and buttonWrong when coins fall short, each
	/// only while GameMaster.isSoundOff is 0.
	/// </summary>
	public AudioClip buttonSound,buttonWrong,buttonUnlock;


	void Start () {
		gmObject = GameObject.Find ("GameMaster").GetComponent<GameMaster> ();
		umObject = GameObject.Find ("GameMaster").GetComponent<UnlockManager> ();



		// Ids run from 0 to 11, matching the values the handlers write. An id outside that range
		// matches no branch and leaves the preview as it is.
		if (GameMaster.crID == 0) {
			crSheep ();
		}
		if (GameMaster.crID == 1) {
			crPig ();
		}
		if (GameMaster.crID == 2) {
			crPenguin ();
		}
		if (GameMaster.crID == 3) {
			crCock ();
		}
		if (GameMaster.crID == 4) {
			crCow ();
		}
		if (GameMaster.crID == 5) {
			crChick ();
		}
		if (GameMaster.crID == 6) {
			crHorse ();
		}
		if (GameMaster.crID == 7) {
			crRabbit ();
		}
		if (GameMaster.crID == 8) {
			crUnicorn ();
		}
		if (GameMaster.crID == 9) {
			crCamel ();
		}
		if (GameMaster.crID == 10) {
			crDog ();
		}
		if (GameMaster.crID == 11) {
			crMouse ();
		}
	}

	void Update () {
	
	}

	/// <summary>
	/// Id 0 has no UnlockManager check, so it is always treated as unlocked.
	/// </summary>
	public void crSheep () {
		GameMaster.crID = 0;
		// The id is saved even for a locked creature, so the next launch reopens on the last
		// creature viewed.
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		crPreview.crIsUnlocked = true;
		Lighti.SetInteger ("Light", 8);
		// doPop is set only on unlocked paths and after a purchase, never when a locked creature
		// is shown.
		CreaturePreview.doPop = true;
	}
	/// <summary>
	/// The other handlers repeat this pattern with their own id and field. A field value of 1 means
	/// unlocked, and any other value counts as locked.
	/// </summary>
	public void crPig () {
		GameMaster.crID = 1;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		if (umObject.crPig == 1) {
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);
			CreaturePreview.doPop = true;
		}
		else {
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crPenguin () {
		GameMaster.crID = 2;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		if (umObject.crPenguin == 1) {
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);
			CreaturePreview.doPop = true;
		}
		else {
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crUnicorn () {
		GameMaster.crID = 8;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		if (umObject.crUnicorn == 1) {
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);
			CreaturePreview.doPop = true;
		}
		else {
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crRabbit () {
		GameMaster.crID = 7;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		if (umObject.crRabbit == 1) {
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);
			CreaturePreview.doPop = true;
		}
		else {
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crHorse () {
		GameMaster.crID = 6;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		if (umObject.crHorse == 1) {
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);
			CreaturePreview.doPop = true;
		}
		else {
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crCow () {
		GameMaster.crID = 4;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		if (umObject.crCow == 1) {
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);
			CreaturePreview.doPop = true;
		}
		else {
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crCock () {
		GameMaster.crID = 3;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		if (umObject.crCock == 1) {
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);
			CreaturePreview.doPop = true;
		}
		else {
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crDog () {
		GameMaster.crID = 10;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		if (umObject.crDog == 1) {
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);
			CreaturePreview.doPop = true;
		}
		else {
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crChick () {
		GameMaster.crID = 5;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		// Id 5 uses the crChicken field and key even though the handler is named crChick.
		if (umObject.crChicken == 1) {
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);
			CreaturePreview.doPop = true;
		}
		else {
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crMouse () {
		GameMaster.crID = 11;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		if (umObject.crMouse == 1) {
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);
			CreaturePreview.doPop = true;
		}
		else {
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
	public void crCamel () {
		GameMaster.crID = 9;
		PlayerPrefs.SetInt ("crid", GameMaster.crID);
		if (umObject.crCamel == 1) {
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);
			CreaturePreview.doPop = true;
		}
		else {
			crPreview.crIsUnlocked = false;
			Lighti.SetInteger ("Light", 0);
		}
	}
		

	/// <summary>
	/// Charges 500 coins for the creature in GameMaster.crID. With 730 coins the total drops to
	/// 230, the preview unlocks and "Coins" is saved. With 499 coins only the error sound plays.
	/// </summary>
	public void UnlockCreature () {
		if (GameMaster.totalCoins >= 500) {
			GameMaster.totalCoins -= 500;
			crPreview.crIsUnlocked = true;
			Lighti.SetInteger ("Light", 8);

			unlockParticle.Play();

			PlayerPrefs.SetInt ("Coins", GameMaster.totalCoins);

			Instantiate (payUpTeil, transform.position, Quaternion.identity);

			CreaturePreview.doPop = true;

			if (GameMaster.isSoundOff == 0) {
				AudioSource.PlayClipAtPoint (buttonUnlock, Vector3.zero);
			}

			// Ids 1 to 11 each set their UnlockManager field and a same-named PlayerPrefs key to
			// 1, which is the value the handlers test.
			if (GameMaster.crID == 1) {
				umObject.crPig = 1;
				PlayerPrefs.SetInt ("crPig", 1);
			}
			if (GameMaster.crID == 2) {
				umObject.crPenguin = 1;
				PlayerPrefs.SetInt ("crPenguin", 1);
			}
			if (GameMaster.crID == 3) {
				umObject.crCock = 1;
				PlayerPrefs.SetInt ("crCock", 1);
			}
			if (GameMaster.crID == 4) {
				umObject.crCow = 1;
				PlayerPrefs.SetInt ("crCow", 1);
			}
			if (GameMaster.crID == 5) {
				umObject.crChicken = 1;
				PlayerPrefs.SetInt ("crChicken", 1);
			}
			if (GameMaster.crID == 6) {
				umObject.crHorse = 1;
				PlayerPrefs.SetInt ("crHorse", 1);
			}
			if (GameMaster.crID == 7) {
				umObject.crRabbit = 1;
				PlayerPrefs.SetInt ("crRabbit", 1);
			}
			if (GameMaster.crID == 8) {
				umObject.crUnicorn = 1;
				PlayerPrefs.SetInt ("crUnicorn", 1);
			}
			if (GameMaster.crID == 9) {
				umObject.crCamel = 1;
				PlayerPrefs.SetInt ("crCamel", 1);
			}
			if (GameMaster.crID == 10) {
				umObject.crDog = 1;
				PlayerPrefs.SetInt ("crDog", 1);
			}
			if (GameMaster.crID == 11) {
				umObject.crMouse = 1;
				PlayerPrefs.SetInt ("crMouse", 1);
			}
		} else {
			if (GameMaster.isSoundOff == 0) {
				AudioSource.PlayClipAtPoint (buttonWrong, Vector3.zero);
			}
		}

	}
}
