/*
 * Shows howMuch in coinText, then destroys its own object after deleteTime seconds.
 */
using UnityEngine;

using UnityEngine.UI;

public class PayinUp : MonoBehaviour {

	public int howMuch;

	public Text coinText;

	public float deleteTime;

	void Start () {
		coinText.text = "" + howMuch;
		Destroy (gameObject, deleteTime);
	}
	

	void Update () {
	
	}
}
