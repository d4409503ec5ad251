/*
 * Copies each creature's and each world's saved unlock state from PlayerPrefs into public fields
 * once, at Start. A key that was never saved reads as 0, so everything starts locked. Nothing here
 * writes the values back.
 */
using UnityEngine;

public class UnlockManager : MonoBehaviour {

	//Creatures (1 = unlocked)
	public int crPig,crPenguin,crCock,crCow,crChicken,crHorse,crRabbit,crUnicorn,crCamel,crDog,crMouse;

	//Worlds (1 = unlocked, 2 = unlocking)
	public int stCrypt,stBeach;

	void Start () {
		crPig = PlayerPrefs.GetInt ("crPig");
		crPenguin = PlayerPrefs.GetInt ("crPenguin");
		crCock = PlayerPrefs.GetInt ("crCock");
		crCow = PlayerPrefs.GetInt ("crCow");
		crChicken = PlayerPrefs.GetInt ("crChicken");
		crHorse = PlayerPrefs.GetInt ("crHorse");
		crRabbit = PlayerPrefs.GetInt ("crRabbit");
		crUnicorn = PlayerPrefs.GetInt ("crUnicorn");
		crCamel = PlayerPrefs.GetInt ("crCamel");
		crDog = PlayerPrefs.GetInt ("crDog");
		crMouse = PlayerPrefs.GetInt ("crMouse");

		stCrypt = PlayerPrefs.GetInt ("stCrypt");
		stBeach = PlayerPrefs.GetInt ("stBeach");
	}
}
