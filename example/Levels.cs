// The game's scenes, built in code with the objects and field values that the Unity scenes would hold.
// Art and sounds are blank, named placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Levels {

	/// <summary>
	/// Levels are loaded by their place in this list, so the order sets each index: _Boot is 0,
	/// which Program.Start loads first, and _Present is 6. River, Crypt and Beach share one
	/// builder, as do _Reward and _Present, which differ only in the flag.
	/// </summary>
	public static void Register () {
		Engine.levels.Add (("_Boot", Boot));
		Engine.levels.Add (("_Main", MainLevel));
		Engine.levels.Add (("_Reward", () => Reward (true)));
		Engine.levels.Add (("River", World));
		Engine.levels.Add (("Crypt", World));
		Engine.levels.Add (("Beach", World));
		Engine.levels.Add (("_Present", () => Reward (false)));
	}

	static GameObject Obj (string name, bool active = true) {
		var go = new GameObject (name);
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// The component goes on a new object of that name, so each call makes a separate object.
	/// </summary>
	static T Put<T> (string name, bool active = true) where T : Component, new() {
		return Obj (name, active).AddComponent<T> ();
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static void Boot () {
		// The music player, unlock record, fader and audio source share this one object, so they
		// are kept or removed together when a level loads.
		var gm = Put<GameMaster> ("GameMaster");
		gm.menuMusic = Clip ("menuMusic");
		gm.gameMusic1 = Clip ("gameMusic1");
		gm.gameMusic2 = Clip ("gameMusic2");
		gm.musicVolume = 0.5f;
		gm.gameObject.AddComponent<UnlockManager> ();
		var fading = gm.gameObject.AddComponent<SceneFading> ();
		fading.fadeTexture = new Texture2D { name = "black" };
		// At 0.8 a second, the cover goes from fully dark to clear in 1 / 0.8 = 1.25 seconds,
		// which is the time BeginFade returns.
		fading.fadeSpeed = 0.8f;
		gm.gameObject.AddComponent<AudioSource> ();
	}

	static GameObject PayUp (int amount) {
		var pay = Put<PayinUp> ("PayUp", false); // a prefab: Instantiate makes active copies
		pay.howMuch = amount;
		pay.deleteTime = 1f;
		pay.coinText = pay.gameObject.AddComponent<Text> ();
		return pay.gameObject;
	}

	static void MainLevel () {
		var mm = Put<MainMenu> ("MainMenu");
		mm.gameObject.AddComponent<Animator> ();
		mm.coinCounter = Put<Text> ("CoinCounter");
		mm.mainMenu = Obj ("MainPanel", false);
		mm.options = Obj ("OptionsPanel", false);
		mm.worldSel = Obj ("WorldPanel", false);
		mm.credits = Obj ("CreditsPanel", false);
		mm.rateButton = Obj ("RateButton");
		mm.buttonSound = Clip ("buttonSound");
		mm.buttonWrong = Clip ("buttonWrong");
		mm.buttonUnlock = Clip ("buttonUnlock");
		mm.butCrypt = Put<Image> ("ButCrypt");
		mm.butBeach = Put<Image> ("ButBeach");
		mm.enabledCol = new Color (1f, 1f, 1f, 1f);
		mm.disabledCol = new Color (0.5f, 0.5f, 0.5f, 1f);
		mm.cryptPlay = Obj ("CryptPlay");
		mm.unCryptBut = Put<Image> ("CryptUnlock");
		// cryptUnlock and unCryptBut are the same object, held once as a GameObject and once as
		// its Image.
		mm.cryptUnlock = mm.unCryptBut.gameObject;
		mm.beachPlay = Obj ("BeachPlay");
		mm.unBeachBut = Put<Image> ("BeachUnlock");
		mm.beachUnlock = mm.unBeachBut.gameObject;
		mm.priceCrypt = 1000;
		mm.priceBeach = 1000;
		// This -1000 is the negative of the 1000 set just above for priceCrypt and priceBeach.
		mm.payUpPref = PayUp (-1000);
		mm.spriteEnabled = new Sprite { name = "enabled" };
		mm.spriteDisabled = new Sprite { name = "disabled" };

		// The object starts inactive, so the player loop gives its scripts no Start or Update
		// until something activates it.
		var menu = Put<Menu> ("CreatureSelect", false);
		mm.creatureSel = menu.gameObject;
		// CreaturePreview.Start takes the Animator from its own object, so the Animator added next
		// must stay on this same object.
		menu.crPreview = menu.gameObject.AddComponent<CreaturePreview> ();
		menu.gameObject.AddComponent<Animator> ();
		// Creature i is shown when GameMaster.crID is i, so this order must match the numbering of
		// crID.
		string[] names = { "Sheep", "Pig", "Penguin", "Cock", "Cow", "Chick", "Horse", "Rabbit", "Unicorn", "Camel", "Dog", "Mouse" };
		menu.crPreview.creatures = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			// Each creature starts hidden, and CreaturePreview.Update turns on only the selected
			// one every frame.
			var creature = Put<Rotate> (names [i], false);
			creature.speed = 30f;
			menu.crPreview.creatures [i] = creature.gameObject;
		}
		menu.crPreview.playBut = Obj ("CreaturePlay", false);
		mm.unCreatureBut = Put<Image> ("CreatureUnlock", false);
		// MainMenu and CreaturePreview share this one unlock button, and CreaturePreview shows it
		// whenever crIsUnlocked is false.
		menu.crPreview.unlockBut = mm.unCreatureBut.gameObject;
		menu.spLight = Put<Light> ("Spotlight");
		menu.Lighti = menu.spLight.gameObject.AddComponent<Animator> ();
		menu.unlockParticle = Put<ParticleSystem> ("UnlockParticles");
		menu.payUpTeil = PayUp (-500);
		menu.buttonSound = mm.buttonSound;
		menu.buttonWrong = mm.buttonWrong;
		menu.buttonUnlock = mm.buttonUnlock;

		var rate = Put<PleaseRate> ("RateDialog");
		rate.gameObject.AddComponent<Animator> ();
		rate.mainM = mm.mainMenu;
	}

	static void Reward (bool isReward) {
		var reward = Put<RewardSceneScript> ("Reward");
		// This is true for _Reward and false for _Present.
		reward.isReward = isReward;
		reward.coinText = Put<Text> ("PresentWorth");
		Put<SoundSourceScript> ("SoundSource").cashSound = Clip ("cash");
		Put<RandomForce> ("Coin").gameObject.AddComponent<Rigidbody> ();
	}

	static void World () {
		var wm = Put<WorldManager> ("WorldManager");
		wm.worldSpeed = -10f;
		// BlockA and BlockB are inactive prefabs, and WorldManager picks one with Random.Range(0,
		// 2), which gives 0 or 1, each time canSpawn is set.
		wm.blocks = new GameObject[] { Block ("BlockA", false, 0f), Block ("BlockB", false, 0f) };
		for (int i = 0; i < 3; i++) {
			// The starting blocks sit at z 0, 40 and 80.
			Block ("Block" + i, true, i * 40f);
		}
		Trigger ("Spawn", 70f);
		Trigger ("KillCube", -50f);
	}

	static void Trigger (string tag, float z) {
		var trigger = Put<Collider> (tag);
		// The tag is the same as the name, so scripts can tell the two triggers apart by tag.
		trigger.gameObject.tag = tag;
		trigger.transform.position = new Vector3 (0f, 0f, z);
	}

	// initBlock on: a starting block; off: a prefab, placed 40 behind the end of the line when made.
	static GameObject Block (string name, bool initBlock, float z) {
		// Prefab blocks are made inactive, so only their copies run, and initBlock tells
		// MoverScript which kind it is.
		var mover = Put<MoverScript> (name, initBlock);
		mover.initBlock = initBlock;
		mover.transform.position = new Vector3 (0f, 0f, z);
		mover.gameObject.AddComponent<Collider> ();
		return mover.gameObject;
	}
}
