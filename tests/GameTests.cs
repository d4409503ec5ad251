// One test for each thing a player does, through the levels the example builds, then the rules they rest on.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty PlayerPrefs file and captures the console, because the asserts
/// search the printed text for lines such as Sound:, Level loaded: and Open URL:.
/// </summary>
public class GameTests {

	/// <summary>
	/// The captured text builds up across every command in a test, so Contains checks anything
	/// printed since the test began, while EndsWith checks only the latest line.
	/// </summary>
	StringWriter output = new StringWriter ();

	public GameTests () {
		// DeleteAll also rewrites the saved file empty, so saves from an earlier test cannot leak
		// in; this depends on tests running one at a time, as the assembly attribute requires.
		PlayerPrefs.DeleteAll ();
		Console.SetOut (output);
	}

	// A fresh start of the game, its statics as a new process has them, on the saved PlayerPrefs.
	static void Boot () {
		// Every static field of every type in GameMaster's assembly is reset to its type default
		// (0, false or null), so a second Boot acts like a new process while the saved file on
		// disk survives.
		foreach (var type in typeof (GameMaster).Assembly.GetTypes ()) {
			foreach (var f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
			}
		}
		Program.Start ();
		// 2.3 seconds is enough for the menu to appear: BootReadsSavesAndLoadsTheMenu finds it
		// absent at 2.1 and present at 2.3.
		Play ("wait 2.3");
	}

	static void Play (params string[] commands) {
		foreach (var command in commands) Program.Command (command);
	}

	static T Find<T> (string name) where T : class {
		// The ?. gives null when no active object has that name, so asking about a hidden object
		// does not throw.
		return GameObject.Find (name)?.GetComponent<T> ();
	}

	static bool Active (string name) {
		// GameObject.Find skips inactive objects, so this reports whether something is shown, not
		// whether it exists.
		return GameObject.Find (name) != null;
	}

	[Fact]
	public void BootReadsSavesAndLoadsTheMenu () {
		PlayerPrefs.SetInt ("Coins", 600);
		PlayerPrefs.SetInt ("crid", 3);
		PlayerPrefs.SetInt ("crCow", 1);
		Program.Start ();
		Play ("wait 2.1");
		Assert.False (Active ("MainMenu"));
		Play ("wait 0.2");
		Assert.Contains ("Boots: 1\nCanrate: 0\nMusic: menuMusic", output.ToString ());
		Assert.True (Active ("MainMenu") && Active ("GameMaster"));
		Assert.Equal ((600, 3, 1, 1, true), (GameMaster.totalCoins, GameMaster.crID, Find<UnlockManager> ("GameMaster").crCow, PlayerPrefs.GetInt ("CanRate"), GameMaster.tutorialYo));
	}

	[Fact]
	public void LaterBootsCountUpAndMayRate () {
		// Both Boots share the saved file, so the second one starts with NoBoots at 1 and ends at
		// 2, with CanRate 1 and the tutorial flag off.
		Boot ();
		Assert.Equal (0, PlayerPrefs.GetInt ("CanRate"));
		Boot ();
		Assert.Equal ((2, 1, false), (PlayerPrefs.GetInt ("NoBoots"), PlayerPrefs.GetInt ("CanRate"), GameMaster.tutorialYo));
	}

	[Fact]
	public void MusicPicksTheSongAndMutes () {
		Boot ();
		var gm = Find<GameMaster> ("GameMaster");
		var audi = Find<AudioSource> ("GameMaster");
		gm.songToPlay = 2;
		// ChangeMusic reads songToPlay, set just before: song 2 gives the clip gameMusic2 at
		// volume 0.5.
		gm.ChangeMusic ();
		Assert.Equal (("gameMusic2", 0.5f), (audi.clip.name, audi.volume));
		GameMaster.isMusicOff = 1;
		// A tenth of a second of play is enough for the music-off flag to bring the volume to 0.
		Play ("wait 0.1");
		Assert.Equal (0f, audi.volume);
	}

	[Fact]
	public void SceneChangesFadeOutThenIn () {
		Boot ();
		// 1.2 s after Home the Reward scene is still shown under a nearly opaque cover (alpha
		// above 0.9); 0.1 s later the menu has loaded.
		Play ("load _Reward", "wait 1", "Reward Home", "wait 1.2");
		Assert.True (Active ("Reward") && GUI.color.a > 0.9f);
		Play ("wait 0.1");
		Assert.True (Active ("MainMenu"));
		Play ("wait 1.3");
		// GUI.color keeps the tint of the last cover drawn, so alpha 0 means the fade-in has
		// ended.
		Assert.Equal (0f, GUI.color.a);
		GameMaster.stageToLoad = 5;
		// Play on the Reward scene loads the level in stageToLoad; index 5 is the level named
		// Beach.
		Play ("load _Reward", "wait 0.1", "Reward Play", "wait 1.3");
		Assert.Contains ("Level loaded: 5 Beach", output.ToString ());
	}

	[Fact]
	public void MenuButtonsAndEscapeSwapPanels () {
		Boot ();
		// 0.4 s after Play the main panel is still shown; by 0.5 s the world panel has replaced it
		// and the menu Animator's last trigger is WorldI.
		Play ("MainMenu Play", "wait 0.4");
		Assert.True (Active ("MainPanel"));
		Play ("wait 0.1");
		Assert.True (Active ("WorldPanel") && !Active ("MainPanel"));
		Assert.Equal ("WorldI", Find<Animator> ("MainMenu").lastTrigger);
		Play ("MainMenu WorldRiver", "wait 0.5", "key Escape", "wait 0.5");
		Assert.True (Active ("WorldPanel") && !Active ("CreatureSelect"));
		Play ("key Escape", "wait 0.5", "MainMenu Options", "wait 0.5");
		Assert.True (Active ("OptionsPanel") && !Active ("MainPanel"));
		Play ("key Escape", "wait 0.5", "MainMenu Credits", "wait 0.5");
		Assert.True (Active ("CreditsPanel"));
		Play ("key Escape", "wait 0.5");
		Assert.True (Active ("MainPanel") && !Active ("CreditsPanel"));
		// Eight presses (Play, WorldRiver, Options, Credits and four Escapes) give eight button
		// sounds.
		Assert.Equal (8, output.ToString ().Split ("Sound: buttonSound").Length - 1);
	}

	[Fact]
	public void SoundOffSilencesButtonsAndCash () {
		// Saving SoundOn as 1 is the case that silences sound, so neither the buttons nor the
		// reward's cash sound print anything.
		PlayerPrefs.SetInt ("SoundOn", 1);
		Boot ();
		Play ("MainMenu Play", "MainMenu WorldCrypt", "load _Reward", "wait 1");
		Assert.DoesNotContain ("Sound:", output.ToString ());
	}

	[Fact]
	public void StatusShowsCoinsAndWhatCanBeUnlocked () {
		PlayerPrefs.SetInt ("stBeach", 1);
		PlayerPrefs.SetInt ("Coins", 999);
		Boot ();
		Play ("wait 0.1");
		// Crypt is not bought, so its button is tinted to red 0.5 and shows Unlock with a disabled
		// sprite, because 999 coins are short of its 1000 price; Beach is bought, so it shows
		// Play.
		Assert.Equal ("999", Find<Text> ("CoinCounter").text);
		Assert.Equal ((0.5f, 1f), (Find<Image> ("ButCrypt").color.r, Find<Image> ("ButBeach").color.r));
		Assert.True (Active ("CryptUnlock") && !Active ("CryptPlay") && Active ("BeachPlay") && !Active ("BeachUnlock"));
		Assert.Equal ("enabled", Find<MainMenu> ("MainMenu").unCreatureBut.sprite.name);
		Assert.Equal ("disabled", Find<Image> ("CryptUnlock").sprite.name);
	}

	[Fact]
	public void WorldsOpenOnceBoughtAndStayBought () {
		PlayerPrefs.SetInt ("Coins", 1500);
		Boot ();
		var um = Find<UnlockManager> ("GameMaster");
		Play ("MainMenu Play", "wait 0.5", "MainMenu WorldCrypt", "wait 0.1");
		// Buying Crypt takes 1000 coins (1500 to 500), saves the new total and sets stCrypt to 2,
		// with a PayUp clone shown.
		Assert.Equal ((2, 500, 500), (um.stCrypt, GameMaster.totalCoins, PlayerPrefs.GetInt ("Coins")));
		Assert.Contains ("Sound: buttonUnlock", output.ToString ());
		Assert.True (Active ("PayUp(Clone)"));
		Play ("wait 0.1", "MainMenu WorldBeach");
		// 0.1 s later stCrypt has settled to 1; Beach is refused at 500 coins with buttonWrong,
		// and stBeach stays 0.
		Assert.Equal ((1, 0, 500), (um.stCrypt, um.stBeach, GameMaster.totalCoins));
		Assert.Contains ("Sound: buttonWrong", output.ToString ());
		Boot ();
		Play ("MainMenu Play", "wait 0.5", "MainMenu WorldCrypt", "wait 0.5");
		Assert.True (Active ("CreatureSelect"));
		// After a reboot the bought Crypt opens creature select at once and sets stageToLoad to 4.
		Assert.Equal (4, GameMaster.stageToLoad);
	}

	[Fact]
	public void PlayLoadsTheChosenWorld () {
		Boot ();
		Play ("MainMenu Play", "wait 0.5", "MainMenu WorldRiver", "wait 0.5", "MainMenu butToStage", "wait 1.3");
		// River is loaded as level index 3 about 1.3 s after its play button.
		Assert.Contains ("Level loaded: 3 River", output.ToString ());
	}

	[Fact]
	public void InfoDeletesSavedData () {
		Boot ();
		Play ("MainMenu Info");
		// Info deletes all saved data, so NoBoots reads 0 again.
		Assert.Equal (0, PlayerPrefs.GetInt ("NoBoots"));
	}

	[Fact]
	public void LinksOpen () {
		Boot ();
		// Each link button prints its target once, in the order pressed.
		Play ("MainMenu MailMe", "MainMenu Incompetech", "MainMenu CrossPromo");
		Assert.Contains ("mailto:contact@cubegames.example?subject=Cuby%20Creatures&body=%20\n", output.ToString ());
		Assert.Contains ("Open URL: http://incompetech.com\nOpen URL: http://promo.cubegames.example", output.ToString ());
	}

	[Fact]
	public void CreatureSelectShowsTheSavedAndPickedCreature () {
		PlayerPrefs.SetInt ("crid", 1);
		Boot ();
		Play ("MainMenu Play", "wait 0.5", "MainMenu WorldRiver", "wait 0.6");
		// A saved crid of 1 shows the Pig, still locked, with the spotlight's Light at 0.
		Assert.True (Active ("Pig") && !Active ("Sheep") && Active ("CreatureUnlock") && !Active ("CreaturePlay"));
		Assert.Equal (0, Find<Animator> ("Spotlight").integers ["Light"]);
		Play ("CreatureSelect crSheep", "wait 0.1");
		Assert.True (Active ("Sheep") && !Active ("Pig") && Active ("CreaturePlay") && !Active ("CreatureUnlock"));
		// Picking Sheep shows it as playable, sets Light to 8 and fires Pop; crid reads 0
		// afterwards.
		Assert.Equal ((8, "Pop", 0), (Find<Animator> ("Spotlight").integers ["Light"], Find<Animator> ("CreatureSelect").lastTrigger, PlayerPrefs.GetInt ("crid")));
	}

	[Fact]
	public void UnlockingACreaturePaysAndKeepsIt () {
		PlayerPrefs.SetInt ("Coins", 700);
		Boot ();
		Play ("MainMenu Play", "wait 0.5", "MainMenu WorldRiver", "wait 0.6", "CreatureSelect crMouse", "CreatureSelect UnlockCreature", "wait 0.1");
		// The Mouse costs 500: 700 leaves 200, both in memory and on disk, and crMouse is saved as
		// 1.
		Assert.Equal ((200, 200, 1), (GameMaster.totalCoins, PlayerPrefs.GetInt ("Coins"), PlayerPrefs.GetInt ("crMouse")));
		Assert.True (Find<ParticleSystem> ("UnlockParticles").isPlaying && Active ("CreaturePlay"));
		Assert.Equal ("-500", Find<Text> ("PayUp(Clone)").text);
		Play ("CreatureSelect crCamel", "CreatureSelect UnlockCreature", "wait 1");
		// The Camel is refused at 200 coins, and the PayUp clone is gone within a second.
		Assert.EndsWith ("Sound: buttonWrong\n", output.ToString ());
		Assert.False (Active ("PayUp(Clone)"));
		Boot ();
		Play ("MainMenu Play", "wait 0.5", "MainMenu WorldRiver", "wait 0.6", "CreatureSelect crMouse", "wait 0.1");
		// After a reboot the Mouse is still shown as playable.
		Assert.True (Active ("Mouse") && Active ("CreaturePlay"));
	}

	[Theory]
	[InlineData (3, 0, true)]
	[InlineData (4, 0, false)]
	[InlineData (5, 1, false)]
	public void RateDialogComesOnTheThirdFifthAndEighthBoot (int boot, int rated, bool shown) {
		// Saving NoBoots as boot − 1 makes the next Boot count as that boot; a saved Rated of 1
		// hides the dialog on the fifth boot.
		PlayerPrefs.SetInt ("NoBoots", boot - 1);
		PlayerPrefs.SetInt ("Rated", rated);
		Boot ();
		Play ("wait 0.1");
		Assert.Equal ((shown, !shown), (Active ("RateDialog"), Active ("MainPanel")));
	}

	[Fact]
	public void RateDialogDeclinedOrRated () {
		// NoBoots 7 makes this the eighth boot, which shows the dialog; declining returns to the
		// main panel.
		PlayerPrefs.SetInt ("NoBoots", 7);
		Boot ();
		Play ("RateDialog NoMoreRate", "wait 0.1");
		Assert.True (Active ("MainPanel") && !Active ("RateDialog"));
		PlayerPrefs.SetInt ("NoBoots", 4);
		Boot ();
		// On the fifth boot, rating saves Rated as 1 and opens the store link.
		Play ("RateDialog RateGO", "wait 0.1");
		Assert.True (Active ("MainPanel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Rated"));
		Assert.Contains ("Open URL: market://details?id=com.example.CubyCreaturesRunning", output.ToString ());
	}

	[Fact]
	public void RewardAndPresentAddCoinsAfterTheCashSound () {
		Boot ();
		Play ("load _Reward", "wait 0.7");
		Assert.Equal (0, GameMaster.totalCoins);
		// The cash sound plays by 0.7 s, but no coins have been added yet.
		Assert.EndsWith ("Sound: cash\n", output.ToString ());
		Play ("wait 0.3", "load _Present", "wait 1");
		int worth = int.Parse (Find<Text> ("PresentWorth").text);
		Assert.InRange (worth, 120, 159);
		// The saved coins are 200 plus the present's worth, so the reward gave 200.
		Assert.Equal (200 + worth, PlayerPrefs.GetInt ("Coins"));
		Play ("Reward Creature", "wait 1.3", "wait 0.1");
		// Reward Creature goes to creature select rather than the main panel.
		Assert.True (Active ("CreatureSelect") && !Active ("MainPanel"));
	}

	[Fact]
	public void WorldBlocksMoveSpawnAndDie () {
		Boot ();
		Play ("load River", "wait 1");
		// After 1 s Block1 stands at z 30, and the one spawned block, A or B, stands at z 110.
		Assert.Equal (30f, GameObject.Find ("Block1").transform.position.z, 1);
		Assert.Equal (110f, GameObject.Find ("BlockA(Clone)")?.transform.position.z ?? GameObject.Find ("BlockB(Clone)").transform.position.z, 0);
		Play ("wait 4");
		Assert.False (Active ("Block0"));
		// 4 s later Block0 is gone and exactly two spawned blocks are active.
		Assert.Equal (2, Engine.objects.FindAll (o => o.activeSelf && o.name.EndsWith ("(Clone)")).Count);
	}

	[Fact]
	public void DecorationSpinsAndIsPushed () {
		Boot ();
		Play ("MainMenu Play", "wait 0.5", "MainMenu WorldRiver", "wait 1.5");
		// The Sheep shown in creature select has spun to a y angle of 30.
		Assert.Equal (30f, GameObject.Find ("Sheep").transform.eulerAngles.y, 0);
		Play ("load _Reward", "wait 0.1");
		var force = Find<Rigidbody> ("Coin").force;
		// The reward coin's push lies within x −200 to 200, y 600 to 700 and z −50 to −20.
		Assert.True (force.x >= -200 && force.x < 200 && force.y >= 600 && force.y < 700 && force.z <= -20 && force.z > -50);
	}
}
