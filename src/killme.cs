/*
 * Gives enemies, projectiles, orbs and popups their shared lifetime and collision rules, choosing
 * behaviour by the object's tag. Every instance removes itself after 30 seconds through kill_me.
 * Enemies also blow up when the player dies. Orbs explode on the ground, or on touching the player
 * or shield they set extraGunzScripts.EXTRAGUN or add dome life. Enemy missiles blow up on the
 * shield, and side boundaries remove player shots and parachutes.
 */
using UnityEngine;

public class killme : MonoBehaviour {
	public AudioClip Blast;
	public AudioClip Shield;
	public AudioClip Powerup;
	public AudioClip domeHit;
	void Start () {
		// Anything still alive after 30 seconds goes through kill_me.
		Invoke("kill_me", 30);
	}	
	void Update () {

						// Parachutes and point popups are spared from the death-explosion and
						// collision rules.
						if (gameObject.tag == "parachut" || gameObject.tag == "pointsfly") {
								return;
						}
						
						if (Defenser.DEAD == true) {
								Destroy (gameObject, .5f);
								// The collider is turned off so the dying object hits nothing
								// during its 0.5 s explosion.
								gameObject.collider2D.enabled = false;
								gameObject.GetComponent<Animator> ().enabled = true;
								gameObject.GetComponent<Animator> ().SetBool ("start", true);
						}
				}
	
	void OnCollisionEnter2D(Collision2D collision) {
		
		
		if (gameObject.tag == "parachut" || gameObject.tag == "pointsfly") {
			return;
		}
		if (collision.gameObject.tag == "Player") {
			if (gameObject.tag == "enemyMissile") {
				audio.PlayOneShot(domeHit);
			}
		}		
		
		if (collision.gameObject.tag == "shield") {			
			if (gameObject.tag == "enemyMissile") {
				Destroy(gameObject, .5f);						
				gameObject.collider2D.enabled = false;					
				gameObject.GetComponent<Animator>().SetBool("start", true);
				audio.PlayOneShot(Shield);
			}
		}

		// An orb that reaches the ground explodes and grants nothing.
		if ((collision.gameObject.tag == "ground") && ((gameObject.tag == "orb1") || (gameObject.tag == "orb2") || (gameObject.tag == "orb25") || (gameObject.tag == "orb3") || (gameObject.tag == "orb4") || (gameObject.tag == "orb5") || (gameObject.tag == "orb30"))) {
				Destroy(gameObject, .5f);						
				audio.PlayOneShot(Blast);						
				renderer.material.color = new Color(1,1,1);
				gameObject.GetComponent<Animator>().enabled = true;
				gameObject.GetComponent<Animator>().SetBool("start", true);
			}
			
			if (((collision.gameObject.tag == "Player") || (collision.gameObject.tag == "shield"))) {									
				if ((gameObject.tag == "orb1") || (gameObject.tag == "orb2") || (gameObject.tag == "orb25") || (gameObject.tag == "orb3") || (gameObject.tag == "orb4") || (gameObject.tag == "orb5") || (gameObject.tag == "orb30")) {								
					audio.PlayOneShot(Powerup,1);
					if (gameObject.tag == "orb1") {							
						extraGunzScripts.EXTRAGUN = 1;
					}
					if (gameObject.tag == "orb2" ) {
								// Adds 100 up to a cap: 350 becomes 450, and 450 becomes 500.
								if (Defenser.dome_life <= 400) {
										Defenser.dome_life = Defenser.dome_life + 100;
								} else {
										Defenser.dome_life = 500;
								}
						}
					if (gameObject.tag == "orb3") {							
						extraGunzScripts.EXTRAGUN = 3;
					}
					if (gameObject.tag == "orb4") {
						extraGunzScripts.EXTRAGUN = 4;						
					}
					if (gameObject.tag == "orb5") {
						extraGunzScripts.EXTRAGUN = 5;						
					}
					if (gameObject.tag == "orb25") {						
						extraGunzScripts.EXTRAGUN = 25;
					}
					if (gameObject.tag == "orb30") {						
						extraGunzScripts.EXTRAGUN = 30;
					}					
					// The orb vanishes and its collider is turned off at once, so it cannot be
					// collected twice. The object itself lasts 1 more second while its pickup
					// sound plays.
					gameObject.GetComponent <SpriteRenderer> ().sprite = null;
					gameObject.collider2D.enabled = false;
					Destroy(gameObject, 1f);
				}
			}
	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.gameObject.tag == "sideBoundary") {				
			// Only player shots and parachutes are removed at the side boundaries.
			if ((gameObject.tag == "missile1") || (gameObject.tag == "missile2") || (gameObject.tag == "50calbullet") || (gameObject.tag == "parachut")) {
				Destroy(gameObject);
			}						
		}
	}
	void kill_me () {	
		// Projectiles, orbs and popups are excluded so only timed-out enemies raise the kill count
		// that ends the level.
		if (!(
			(gameObject.tag == "parachut") ||
			(gameObject.tag == "50calbullet") ||
			(gameObject.tag == "missile1") ||
			(gameObject.tag == "missile2") ||
			(gameObject.tag == "enemyMissile") ||
			(gameObject.tag.StartsWith("orb")) ||
			(gameObject.tag == "pointsfly")))
						
		{
			// Each enemy that times out counts toward Defenser.enemyDead, just like a kill.
			Defenser.enemyDead++;
			Debug.Log ("Defenser.enemyDead++ by" + (gameObject.tag));			
		}	
		Destroy( gameObject);	
	}
}
