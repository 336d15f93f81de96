/*
 * Darks each world's flag until that world's level 10 has a saved value, and loads scene 0 when a
 * flag is clicked.
 */
using UnityEngine;

public class flagScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if (gameObject.name == "flag_1") {
	// GetInt returns the -1 default when the key is absent, so -1 means no saved value exists for
	// that level.
	if (PlayerPrefs.GetInt("W1L10S", -1) == -1) {
		gameObject.renderer.material.color = new Color(0,0,0);
	}
}
		if (gameObject.name == "flag_2") {
	if (PlayerPrefs.GetInt("W2L10S", -1) == -1) {
		gameObject.renderer.material.color = new Color(0,0,0);
	}
}
		if (gameObject.name == "flag_3") {
	if (PlayerPrefs.GetInt("W3L10S", -1) == -1) {
		gameObject.renderer.material.color = new Color(0,0,0);
	}
}
		if (gameObject.name == "flag_4") {
	if (PlayerPrefs.GetInt("W4L10S", -1) == -1) {
		gameObject.renderer.material.color = new Color(0,0,0);
	}
}
		if (gameObject.name == "flag_5") {
	if (PlayerPrefs.GetInt("W5L10S", -1) == -1) {
		gameObject.renderer.material.color = new Color(0,0,0);
	}
}
	}
	void OnMouseDown() {
		// The flag shrinks as press feedback just before the scene changes.
		gameObject.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
		Application.LoadLevel (0);
	}
}
