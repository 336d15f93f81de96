using UnityEngine;

/// <summary>
/// One script shared by the ten level buttons of the level menu; each button is named by its level,
/// "1" to "10".
/// </summary>
public class ChooseLevel : MonoBehaviour {

	/// <summary>
	/// Static so the chosen level survives the scene load and is read by Defenser, icemaker and
	/// wasp_flying; it stays 1 until a level button is clicked.
	/// </summary>
	public static int LEVEL = 1;

	void OnMouseDown()
	{
		LEVEL = int.Parse(this.gameObject.name);
		//jump to the battle
		Application.LoadLevel(2);
	}
}
