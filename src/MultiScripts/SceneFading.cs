/*
 * Draws a full-screen cover whose alpha moves by fadeSpeed a second toward 1 or 0, clamped between
 * them. Each level load starts a fade-in.
 */
using UnityEngine;

public class SceneFading : MonoBehaviour {

	public Texture2D fadeTexture; //blank black cover
	public float fadeSpeed;

	float alpha = 1f;
	int fadeDir = -1; //1 fades out, -1 fades in

	void OnGUI () {
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01 (alpha);

		GUI.color = new Color (1f, 1f, 1f, alpha);
		GUI.DrawTexture (new Rect (0f, 0f, Screen.width, Screen.height), fadeTexture);
	}

	public float BeginFade (int direction) {
		fadeDir = direction;
		// The returned value is the seconds a full fade takes: a fadeSpeed of 0.8 gives 1.25, and
		// a fadeSpeed of 0 gives infinity.
		return 1f / fadeSpeed;
	}

	void OnLevelWasLoaded (int level) {
		BeginFade (-1);
	}
}
