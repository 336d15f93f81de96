/*
 * Cycles the player's main gun, Defenser.GUN, over 1 to 5 when an arrow button is pressed,
 * skipping guns whose count in bulletCount is zero. Each accepted switch slows Time.timeScale to
 * 0.3 and doubles Defenser.speedAdjuster. gunChanged restores both after a 0.35 s Invoke; Invoke
 * counts scaled time, so that is about 1.17 real seconds.
 */
using UnityEngine;

public class gunChooser : MonoBehaviour {
	public GameObject defenser;
	public AudioClip changeGunSound;
	/// <summary>
	/// Holds the button's size from the press so that OnMouseUp can restore it.
	/// </summary>
	Vector3 scale = new Vector3();
	void OnMouseUp() {
		renderer.material.color = new Color(1,1,1);
		transform.localScale = scale;
	}
	void OnMouseDown() {
		defenser.audio.PlayOneShot(changeGunSound);
		scale=transform.localScale;
		renderer.material.color = new Color(0.5f,0.5f,0.5f);
		transform.localScale = new Vector3(0.7f,1f,-2);
		// Any other object name acts as the left button.
		if (gameObject.name == "rightGun") {
			if (Defenser.GUN < 5) {
				Defenser.GUN++;
				// The checks run in ascending order within one press, so an empty gun falls
				// through to the next one. For example, 1 becomes 2; if gun 2 is empty it becomes
				// 3, and if gun 3 has ammo it stops there. Gun 1 is never checked.
				if (Defenser.GUN == 2) {
				if (bulletCount.bulletCountGun2 > 0) {
					Time.timeScale = 0.3f;
					Defenser.speedAdjuster = Defenser.speedAdjuster*2;
					Invoke ("gunChanged", 0.35f);						
				} else {
					Defenser.GUN ++;
				}
			}
				if (Defenser.GUN == 3) {
					if (bulletCount.bulletCountGun3 > 0) {
						Time.timeScale = 0.3f;
						Defenser.speedAdjuster = Defenser.speedAdjuster*2;
						Invoke ("gunChanged", 0.35f);						
					} else {
						Defenser.GUN ++;
					}
				}
				if (Defenser.GUN == 4) {
					if (bulletCount.bulletCountGun4 > 0) {
						Time.timeScale = 0.3f;
						Defenser.speedAdjuster = Defenser.speedAdjuster*2;
						Invoke ("gunChanged", 0.35f);						
					} else {
						Defenser.GUN ++;
					}
				}
				if (Defenser.GUN == 5) {
					if (bulletCount.bulletCountGun5 > 0) {
						Time.timeScale = 0.3f;
						Defenser.speedAdjuster = Defenser.speedAdjuster*2;
						Invoke ("gunChanged", 0.35f);						
					} else {
						// If gun 5 is empty, the cycle wraps to gun 1.
						Defenser.GUN = 1;
					}
				}
			} else {
				Defenser.GUN = 1;
			}
		} else {
			if (Defenser.GUN >= 1) {
				Defenser.GUN --;
				// Stepping left from gun 1 gives 0, which wraps to gun 5.
				if (Defenser.GUN == 0) {
					Defenser.GUN = 5;
				}
				if (Defenser.GUN == 5) {
					if (bulletCount.bulletCountGun5 > 0) {
						Time.timeScale = 0.3f;
						Defenser.speedAdjuster = Defenser.speedAdjuster*2;
						Invoke ("gunChanged", 0.35f);						
					} else {
						Defenser.GUN --;
					}
				}
				if (Defenser.GUN == 4) {
					if (bulletCount.bulletCountGun4 > 0) {
						Time.timeScale = 0.3f;
						Defenser.speedAdjuster = Defenser.speedAdjuster*2;
						Invoke ("gunChanged", 0.35f);						
					} else {
						Defenser.GUN --;
					}
				}
				if (Defenser.GUN == 3) {
					if (bulletCount.bulletCountGun3 > 0) {
						Time.timeScale = 0.3f;
						Defenser.speedAdjuster = Defenser.speedAdjuster*2;
						Invoke ("gunChanged", 0.35f);						
					} else {
						Defenser.GUN --;
					}
				}
				if (Defenser.GUN == 2) {
					if (bulletCount.bulletCountGun2 > 0) {
						Time.timeScale = 0.3f;
						Defenser.speedAdjuster = Defenser.speedAdjuster*2;
						Invoke ("gunChanged", 0.35f);						
					} else {
						// If gun 2 is empty, the cycle lands on gun 1.
						Defenser.GUN --;
					}
				}
			}
		}
	}
	void gunChanged (){
		Time.timeScale = 1f;
		// Halving undoes the doubling done when the switch was accepted.
		Defenser.speedAdjuster = Defenser.speedAdjuster/2;
	}}
