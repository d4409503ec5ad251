/*
 * Holds persistent game state. Start loads coins, creature id, scores and settings from
 * PlayerPrefs into mostly static fields, counts this launch and survives scene loads. After 2.2 s
 * it switches to menu music and loads "_Main". Other scripts read the statics directly and call
 * ToMain or ToStage, which fade through SceneFading before loading. Update applies the music mute
 * flag every frame.
 */
using UnityEngine;
using System.Collections;

public class GameMaster : MonoBehaviour {

	public static int crID; //Which Creature is choosen

	public static int stageToLoad; //Load which World/Stage

	public static int nrOfBootUps; //How many times has the player opened the game

	public static int canRate; //Can the player rate?

	public int adCounter;



	public static int totalCoins;
	public static int menuPoint;

	public int score_river,score_crypt,score_beach;


	//sounds and music
	public AudioClip menuMusic,gameMusic1,gameMusic2;
	public int songToPlay;

	public static bool stateSound,stateMusic;
	public static int isSoundOff,isMusicOff;

	AudioSource audi;
	public float musicVolume;

	//shadows and light
	public static int shadowsOn;

	//ad stuff
	public bool adIsReady;
	public bool adFinished;

	//chartboost
	public bool cb_videoCached;
	public bool cb_staticCached;

	//Tutorial
	public static bool tutorialYo;

	//Rating stuff
	public static bool noRate;
	public static int ratedAlready;

	//GPS Stuff
	public bool gpsLoggedIn;
	public int gpsLogTry;
	public static bool gpsFirstLog;
	
	void Start () {
		adCounter = PlayerPrefs.GetInt ("adCounter");


		audi = GetComponent<AudioSource> ();

		canRate = PlayerPrefs.GetInt ("CanRate");
		nrOfBootUps = PlayerPrefs.GetInt ("NoBoots");


		// The boot count is incremented before it is saved, so the first launch stores and sees 1.
		nrOfBootUps += 1;
		ratedAlready = PlayerPrefs.GetInt ("Rated");
		if (ratedAlready == 1) {
			noRate = true;
		}
		PlayerPrefs.SetInt ("NoBoots", nrOfBootUps);

		gpsLogTry = PlayerPrefs.GetInt ("GPSlog");
		Debug.Log ("Boots: " + nrOfBootUps);
		Debug.Log ("Canrate: " + canRate);

		menuPoint = 1;

		// Keeping this object alive across loads is what lets later scenes find it by name and
		// lets its AudioSource keep playing.
		DontDestroyOnLoad(transform.gameObject);

		totalCoins = PlayerPrefs.GetInt ("Coins");
		crID = PlayerPrefs.GetInt ("crid");

		score_crypt = PlayerPrefs.GetInt ("sCrypt");
		score_river = PlayerPrefs.GetInt ("sRiver");
		score_beach = PlayerPrefs.GetInt ("sBeach");

		// Despite the key names, these values act as off flags: 1 mutes.
		isSoundOff = PlayerPrefs.GetInt ("SoundOn");
		isMusicOff = PlayerPrefs.GetInt ("MusicOn");

		shadowsOn = PlayerPrefs.GetInt ("Shadow");

		if (nrOfBootUps == 1) {
			tutorialYo = true;
		}

		// For example, a second launch, or a first launch with 600 saved coins, sets canRate to 1
		// and saves it.
		if (nrOfBootUps >= 2 || totalCoins >= 600) {
			canRate = 1;
			PlayerPrefs.SetInt ("CanRate", canRate);
		}
		StartCoroutine (BootUp());
	}

	void Update () {
		if (isMusicOff == 1) {
			audi.volume = 0f;
		} else {
			audi.volume = musicVolume;
		}
	}

	void StartMusic () {
		audi.clip = menuMusic;
		audi.Play ();
	}

	/// <summary>
	/// Any other songToPlay value leaves the current clip playing.
	/// </summary>
	public void ChangeMusic () {
		if (songToPlay == 1) {
			audi.clip = gameMusic1;
			audi.Play ();
		}
		if (songToPlay == 2) {
			audi.clip = gameMusic2;
			audi.Play ();
		}
		if (songToPlay == 0) {
			audi.clip = menuMusic;
			audi.Play ();
		}
	}

	IEnumerator BootUp () {
		yield return new WaitForSeconds(2.2f);

		songToPlay = 0; //MUSIK
		ChangeMusic ();
		Application.LoadLevel("_Main");
	}

	public void ToMain () {
		StartCoroutine (GoMain ());
	}

	IEnumerator GoMain () {
		// The return value of BeginFade is used as the wait, so the scene changes only after the
		// fade ends.
		float fadeTime = GetComponent<SceneFading>().BeginFade(1);
		yield return new WaitForSeconds (fadeTime);

		songToPlay = 0; //MUSIK
		ChangeMusic ();
		Application.LoadLevel ("_Main");
	}

	public void ToStage () {
		StartCoroutine (GoStage());
	}

	IEnumerator GoStage () {
		float fadeTime = GetComponent<SceneFading>().BeginFade(1);
		yield return new WaitForSeconds (fadeTime);
		Application.LoadLevel (stageToLoad);
	}
}
