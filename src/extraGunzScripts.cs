/*
 * Runs the temporary power-up weapon chosen by the static EXTRAGUN code, which other scripts set
 * when an orb is collected. Each frame, Update fires through shootShoot, shows the gun objects for
 * the current code and turns the mount toward the target angle. changeDir flips that angle between
 * +90 and -90 degrees every second. The first shot in a mode schedules killALL, which resets the
 * code to 0 and clears stopStarted 10 to 15 seconds later. Modes 25 and 30 fire in two steps:
 * shootShoot starts the gun animation, and stopGunAnim launches the rockets 0.6 seconds later.
 */
using UnityEngine;


public class extraGunzScripts : MonoBehaviour {
	public AudioClip chiu;
	public AudioClip powerup;
	public AudioClip firesound; 
	public AudioClip spikeBall;
	/// <summary>
	/// Static, so pickup code can set it without a reference. 0 means no power-up; the other codes
	/// handled here are 1, 3, 4, 5, 25 and 30.
	/// </summary>
	public static int EXTRAGUN = 0;
	public GameObject defenzer;
	public GameObject gun1;
	public GameObject gun2;
	public GameObject gun25;
	public GameObject gun3;
	public GameObject gun4;
	public GameObject shield5;
	public GameObject shootPos1;
	public GameObject shootPos2;
	public GameObject shootPos3;
	public GameObject shootPos4;
	public GameObject shootPos5;
	public GameObject shootPos6;
	public Rigidbody2D rocket;
	public Rigidbody2D bullet;
	public Rigidbody2D spiked_ball;
	/// <summary>
	/// Selects the side changeDir aims at: true targets +90 degrees, false targets -90.
	/// </summary>
	private bool angle;
	/// <summary>
	/// True while a killALL call is pending, so repeated shots do not schedule more expiries.
	/// </summary>
	private bool stopStarted;
	/// <summary>
	/// Earliest Time.time at which the next shot may fire. It starts at 0, so the first shot fires
	/// at once.
	/// </summary>
	private float shootTime;
	Quaternion target = Quaternion.Euler (0, 0, -90);
	
	// Use this for initialization
	void Start () {
		// Static fields keep their value across scene loads, so a power-up from a previous scene
		// is cleared here.
		EXTRAGUN = 0;
		// changeDir first runs after 1 second and then repeats every second.
		InvokeRepeating ("changeDir", 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
		// Firing comes before the visual update. When the code is 0, shootShoot returns without
		// firing.
		shootShoot ();
		if (EXTRAGUN == 0) {
			gun1.SetActive (false);
			gun2.SetActive (false);
			gun25.SetActive (false);
			gun3.SetActive (false);
			gun4.SetActive (false);
			shield5.SetActive (false);								
			return;
		} else if (EXTRAGUN == 1){
			gun1.SetActive (true);
		}  else {
			gun1.SetActive (false);
		}
		// gun25 is left untouched for code 30 so that the next block can keep it on together with
		// gun2 and gun3.
		if (EXTRAGUN == 25) {
			gun25.SetActive (true);								
		} else if (EXTRAGUN != 30) {
			gun25.SetActive (false);
		}  
		if (EXTRAGUN == 30) {
			gun2.SetActive (true);								
			gun25.SetActive (true);								
			gun3.SetActive (true);								
		} else {
			gun2.SetActive (false);
			gun3.SetActive (false);
		}
		if (EXTRAGUN == 4) {
			gun4.SetActive (true);								
		}  else {
			gun4.SetActive (false);
		}
		if (EXTRAGUN == 5) {
			shield5.SetActive (true);								
		} else {
			shield5.SetActive (false);
		}
		// The factor deltaTime*3 is 0.05 at 60 fps, so each frame covers 5% of the remaining angle
		// and the turn eases in. Code 0 returns earlier, so this line never runs then.
		transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * 3);
	}
	void changeDir() {
		// With no power-up the target stays where it is, so the mount stops swinging.
		if (EXTRAGUN == 0) return;
		angle = !angle;
		if (angle) target = Quaternion.Euler (0, 0, 90);
		else target = Quaternion.Euler (0, 0, -90);
	}
	void shootShoot() {
		if (Time.time >= shootTime) {
			if (EXTRAGUN == 0) return;
			if (EXTRAGUN == 1) {
				// Aim runs from shootPos1 to shootPos2. The vector's length also scales the force,
				// so moving these points changes projectile speed as well as direction.
				Vector3 fwd = shootPos2.transform.position - shootPos1.transform.position;
				Rigidbody2D bullet50cal = Instantiate(bullet, shootPos1.transform.position, transform.rotation) as Rigidbody2D;
				bullet50cal.AddForce (fwd*300);
				// A 0.2 s cooldown allows at most 5 shots per second.
				shootTime = Time.time + 0.2f;
	
				if (!stopStarted) {
					stopStarted=true;
					// The expiry is timed from the first shot in this mode, not from the pickup.
					Invoke("killALL", 10f);
				}
				defenzer.audio.PlayOneShot(chiu,.5f);
			} else if (EXTRAGUN == 3) {
				Vector3 fwd = shootPos2.transform.position - shootPos1.transform.position;
				// Three balls start at the mount's centre and fly along three different pairs of
				// shoot points.
				Rigidbody2D spiked_ball1 = Instantiate(spiked_ball, transform.position, transform.rotation) as Rigidbody2D;
				spiked_ball1.AddForce (fwd*150);
				Vector3 fwd2 = shootPos4.transform.position - shootPos3.transform.position;
				Rigidbody2D spiked_ball2 = Instantiate(spiked_ball, transform.position, transform.rotation) as Rigidbody2D;
				spiked_ball2.AddForce (fwd2*150);
				Vector3 fwd3 = shootPos6.transform.position - shootPos5.transform.position;
				Rigidbody2D spiked_ball3 = Instantiate(spiked_ball, transform.position, transform.rotation) as Rigidbody2D;
				spiked_ball3.AddForce (fwd3*150);
				shootTime = Time.time + 0.2f;

				if (!stopStarted) {
					stopStarted=true;
					Invoke("killALL", 10f);
				}
				defenzer.audio.PlayOneShot(spikeBall);
			}else if ((EXTRAGUN == 25)|| (EXTRAGUN == 30)) {
				if (EXTRAGUN == 25) {
					gun25.GetComponent<Animator>().SetBool("start", true);
					Invoke("stopGunAnim", .6f);
					shootTime = Time.time + 0.5f;
				
				if (!stopStarted) {
					stopStarted=true;
					Invoke("killALL", 12f);
				}
				} else {
					// The animators are enabled before their start flag is set.
					gun2.GetComponent<Animator>().enabled = true;
					gun3.GetComponent<Animator>().enabled = true;
					gun25.GetComponent<Animator>().enabled = true;
					
					gun2.GetComponent<Animator>().SetBool("start", true);
					gun3.GetComponent<Animator>().SetBool("start", true);
					gun25.GetComponent<Animator>().SetBool("start", true);
					Invoke("stopGunAnim", .6f);
					// The 0.9 s cooldown is longer than the 0.6 s stopGunAnim delay, so each
					// triple volley completes before the next one begins.
					shootTime = Time.time + 0.9f;
					if (!stopStarted) {
						stopStarted=true;
						Invoke("killALL", 10f);
					}
				}
			} else if (EXTRAGUN == 4) {
				Vector3 fwd = shootPos2.transform.position - shootPos1.transform.position;
				Rigidbody2D Rocket = Instantiate(rocket, shootPos1.transform.position, transform.rotation) as Rigidbody2D;
				Rocket.AddForce (fwd*300);
				Rocket.GetComponent<Animator>().SetBool("start", true);
				shootTime = Time.time + 0.5f;
				if (!stopStarted) {
					stopStarted=true;
					Invoke("killALL", 15f);
				}
				defenzer.audio.PlayOneShot(firesound);
			} else if (EXTRAGUN == 5) {
				// Shield mode fires nothing. Only its expiry is scheduled here; Update shows the
				// shield.
				if (!stopStarted) {
					stopStarted=true;
					Invoke("killALL", 15f);
				}
			}
		}
	}
	void stopGunAnim () {			
		// The mode can expire or change during the 0.6 s delay; only modes 25 and 30 fire here.
		if (EXTRAGUN == 25) {
			Vector3 fwd = shootPos2.transform.position - shootPos1.transform.position;
			Rigidbody2D Rocket = Instantiate(rocket, shootPos1.transform.position, transform.rotation) as Rigidbody2D;
			Rocket.AddForce (fwd*150);
			// Rockets from mode 25 are drawn at 70% size.
			Rocket.transform.localScale = new Vector3 (.7f,.7f,1f);
			defenzer.audio.PlayOneShot(chiu,1);
		} else if (EXTRAGUN == 30) {
			Vector3 fwd = shootPos2.transform.position - shootPos1.transform.position;
			Rigidbody2D Rocket = Instantiate(rocket, shootPos1.transform.position, transform.rotation) as Rigidbody2D;
			Rocket.AddForce (fwd*150);
			Vector3 fwd2 = shootPos4.transform.position - shootPos3.transform.position;
			Rigidbody2D Rocket1 = Instantiate(rocket, shootPos3.transform.position, transform.rotation) as Rigidbody2D;
			Rocket1.AddForce (fwd2*150);
			Vector3 fwd3 = shootPos6.transform.position - shootPos5.transform.position;
			Rigidbody2D Rocket2 = Instantiate(rocket, shootPos5.transform.position, transform.rotation) as Rigidbody2D;
			Rocket2.AddForce (fwd3*150);
			defenzer.audio.PlayOneShot(chiu);
		}
		// Clearing the start flag lets the animation play again on the next shot.
		if (EXTRAGUN == 25) {
			gun25.GetComponent<Animator>().SetBool("start", false);
		} else if (EXTRAGUN == 30) {
			gun2.GetComponent<Animator>().SetBool("start", false);
			gun3.GetComponent<Animator>().SetBool("start", false);
			gun25.GetComponent<Animator>().SetBool("start", false);
		}
	}
	/// <summary>
	/// If a new power-up is picked up while a call is pending, it ends on that earlier timer,
	/// because stopStarted blocks scheduling a new one.
	/// </summary>
	void killALL () {
		EXTRAGUN = 0;
		stopStarted = false;
	}
}
