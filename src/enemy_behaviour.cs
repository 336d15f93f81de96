/*
 * Drives one enemy unit whose kind comes from its tag. Start sets life, score and speed for that
 * kind, and when the unit starts left of x = 0 it renames left_ tags to right_, reverses direction
 * and mirrors the sprite. Update slides the unit along x unless enemyPause is set, and repeating
 * invokes fire missiles, with ground units halting to shoot. Weapon triggers take away life; at
 * zero, ground units score and are destroyed, while aircraft get gravity and score only when they
 * hit the ground. Kills, deaths and score go to static fields on Defenser.
 */
using UnityEngine;

public class enemy_behaviour : MonoBehaviour {
	
	private int direction = -1;
	private int enemy_life;
	private float speed;
	
	public AudioClip Scream;
	public AudioClip Blast;
	public AudioClip smallHit;
	public AudioClip bigHit;
	
	public Sprite s1;
	public Sprite s2;
	public Sprite s3;
	public Sprite s4;
	public Sprite s5;
	public Sprite s6;
	public Sprite s7;
	public Sprite s8;
	public Sprite s9;
	public Sprite s0;
	public Sprite plusSymbol;
	
	int killPoints;
	
	bool enemyPause;
	bool shipHit;
	
	Vector3 EnemyPosition = new Vector3();
	
	public GameObject missile;
	public GameObject PointsFly;
	public GameObject tankMissile;
	
	void Start(){
		
		renderer.material.color = Defenser.Shipcolor;
		
		// Tags are tested before the renaming below, so soldiers and tanks on either side get
		// soldierMakeRocket, while jeeps, jets, helis and other tags fire through makeRocket
		// directly. Random.Range with ints excludes its maximum, so each unit's interval is fixed
		// once at 2 to 6 seconds.
		if(gameObject.tag=="left_soldier" || gameObject.tag=="left_tank")
		{
			InvokeRepeating("soldierMakeRocket", 2, Random.Range(2, 7));
		}
		else
		{
			InvokeRepeating("makeRocket", 3, Random.Range(2, 7));
		}
		if(gameObject.tag=="left_jet")
		{
			enemy_life = 5;
			killPoints = 150;
			speed = 6f;
		}
		else if(gameObject.tag=="left_heli")
		{
			enemy_life = 4;
			killPoints = 100;
			speed = 4f;
		}
		else if(gameObject.tag=="left_soldier")
		{
			enemy_life = 1;
			killPoints = 50;
			speed = 3f;
		}
		else if(gameObject.tag=="left_tank")
		{
			enemy_life = 15;
			killPoints = 300;
			speed = 2f;
		}
		else if(gameObject.tag=="left_jeep")
		{
			enemy_life = 3;
			killPoints = 100;
			speed = 5f;
		}
		else if(gameObject.tag=="fast_jet")
		{
			enemy_life = 2;
			killPoints = 100;
			speed = 10f;
		}
		else
		{
			enemy_life = 15;
			killPoints = 50;
			speed = 2f;
		}
		
		// fast_jet has no right_ name, so it keeps its tag and only has its direction and scale
		// flipped.
		if(gameObject.transform.position.x<0)
		{
			if(gameObject.tag=="left_jet")
			{
				gameObject.tag="right_jet";
			}
			else if(gameObject.tag=="left_heli")
			{
				gameObject.tag="right_heli";
			}
			else if(gameObject.tag=="left_soldier")
			{
				gameObject.tag="right_soldier";
			}
			else if(gameObject.tag=="left_tank")
			{
				gameObject.tag="right_tank";
			}
			else if(gameObject.tag=="left_jeep")
			{
				gameObject.tag="right_jeep";
			}
		
			direction=1;
			Vector3 newScale = transform.localScale;
			newScale.x = transform.localScale.x*-1;
			transform.localScale = newScale;
		}
		
	}// Start()
	
	void Update(){
		if(enemyPause)
			return;
		
		EnemyPosition = transform.position;
		// Movement is per frame and not scaled by deltaTime: with speed 4 and direction -1, x
		// falls by 4/Defenser.speedAdjuster each frame.
		EnemyPosition.x = transform.position.x + speed*direction/Defenser.speedAdjuster;
		transform.position = EnemyPosition;
	}// Update()
	
	void OnCollisionEnter2D(Collision2D collision){
		
		if(collision.gameObject.tag=="ground")
		{
			// Only heli and jet tags react to the ground, and this is where a shot-down aircraft
			// that was given gravity in OnTriggerEnter2D is counted and scored. Turning off its
			// collider and gravity keeps it from landing here again before it is destroyed 0.8 s
			// later.
			if((gameObject.tag=="left_heli" || gameObject.tag=="right_heli" || gameObject.tag=="left_jet" || gameObject.tag=="right_jet" || gameObject.tag=="fast_jet"))
			{
			  	audio.PlayOneShot(Blast);
				Destroy(gameObject, 0.8f);
				enemyPause = true;
				gameObject.GetComponent<Animator>().SetBool("blast",true);
				Defenser.enemyDead++;
				renderer.material.color = new Color(1f,1f,1f);
				Defenser.enemyKilled++;
				PointsFlying();
				Defenser.SCORE+=killPoints;
				gameObject.collider2D.enabled = false;
				gameObject.rigidbody2D.gravityScale = 0;
			}
		}
		
		if(collision.gameObject.tag=="sideBoundary")
		{
			// Leaving through a side boundary counts as dead but not killed, and adds no score.
			Defenser.enemyDead++;
			Destroy(gameObject);
		}
	}// OnCollisionEnter2D()
	
	void OnTriggerEnter2D(Collider2D collider){
		if(collider.gameObject.tag=="missile1" || collider.gameObject.tag=="missile2")
		{
			// missile1 removes 3 life and missile2 removes 5, so a 15-life tank falls to three
			// missile2 hits or five missile1 hits.
			if(collider.gameObject.tag=="missile1")
				enemy_life-=3;
			else
				enemy_life-=5;
			audio.PlayOneShot(bigHit);
			// The projectile is frozen, loses its collider so it can hit nothing else, plays its
			// start animation and is removed one second later.
			Destroy(collider.gameObject,1);
			collider.gameObject.GetComponent<Animator>().SetBool("start",true);
			collider.gameObject.rigidbody2D.isKinematic = true;
			collider.gameObject.collider2D.enabled = false;
			if(enemy_life<=0)
			{
				if(gameObject.tag=="left_soldier" || gameObject.tag=="right_soldier" || gameObject.tag=="left_tank" ||gameObject.tag=="right_tank" || gameObject.tag=="left_jeep"||gameObject.tag=="right_jeep")
				{
					gameObject.collider2D.enabled = false;
					audio.PlayOneShot(Blast);
				}
				// Aircraft are skipped because their kill is scored on ground impact; units with
				// unlisted tags are scored here and then take the gravity branch below.
				if(gameObject.tag!="left_heli" && gameObject.tag!="right_heli" && gameObject.tag!="fast_jet" && gameObject.tag!="left_jet" && gameObject.tag!="right_jet")
				{
					Defenser.enemyDead++;
					PointsFlying();
					Defenser.SCORE+=killPoints;
					gameObject.collider2D.enabled = false;
					Defenser.enemyKilled++;
				}
				if(gameObject.tag!="left_heli" && gameObject.tag!="right_heli" && gameObject.tag!="left_jet" && gameObject.tag!="right_jet" && gameObject.tag!="fast_jet")
				{
					renderer.material.color = new Color(1f,1f,1f);
				}
				shipHit = true;
				if(gameObject.tag!="fast_jet"){
					gameObject.GetComponent<Animator>().SetBool("start",true);
				}
				if(gameObject.tag=="left_soldier" || gameObject.tag=="right_soldier" || gameObject.tag=="left_tank" ||gameObject.tag=="right_tank" || gameObject.tag=="left_jeep" || gameObject.tag=="right_jeep")
				{
					Destroy(gameObject,0.5f);
				}
				else
				{
					// Aircraft keep their collider, so hits while falling repeat this block
					// without scoring, and the fall ends in OnCollisionEnter2D.
					gameObject.rigidbody2D.gravityScale = 3;
				}
			}
		}// For Big Missile
		
		else if(collider.gameObject.tag=="50calbullet")
		{
			enemy_life--;
			Destroy(collider.gameObject,1);
			// Soldiers take a bullet hit silently; the rest mirrors the missile branch, with one
			// life point per bullet.
			if(gameObject.tag != "left_soldier" && gameObject.tag!="right_soldier")
				audio.PlayOneShot(smallHit);
			collider.gameObject.GetComponent<Animator>().SetBool("start",true);
			collider.gameObject.rigidbody2D.isKinematic = true;
			collider.gameObject.collider2D.enabled = false;
			if(enemy_life<=0)
			{
				if(gameObject.tag=="left_soldier" || gameObject.tag=="right_soldier" || gameObject.tag=="left_tank" ||gameObject.tag=="right_tank" || gameObject.tag=="left_jeep" || gameObject.tag=="right_jeep")
				{
					gameObject.collider2D.enabled = false;
					audio.PlayOneShot(Blast);
				}
				if(gameObject.tag!="left_heli" && gameObject.tag!="right_heli" && gameObject.tag!="fast_jet" && gameObject.tag!="left_jet" && gameObject.tag!="right_jet")
				{
					Defenser.enemyDead++;
					PointsFlying();
					Defenser.SCORE+=killPoints;
					gameObject.collider2D.enabled = false;
					Defenser.enemyKilled++;
				}
				if(gameObject.tag!="left_heli" && gameObject.tag!="right_heli" && gameObject.tag!="fast_jet" && gameObject.tag!="left_jet" && gameObject.tag!="right_jet")
				{
					renderer.material.color = new Color(1f,1f,1f);
				}
				shipHit = true;
				if(gameObject.tag!="fast_jet"){
					gameObject.GetComponent<Animator>().SetBool("start",true);
				}
				if(gameObject.tag=="left_soldier" || gameObject.tag=="right_soldier" || gameObject.tag=="left_tank" ||gameObject.tag=="right_tank" || gameObject.tag=="left_jeep" || gameObject.tag=="right_jeep")
				{
					Destroy(gameObject,0.5f);
				}
				else
				{
					gameObject.rigidbody2D.gravityScale = 3;
				}
			}
		}// for bullet
	}// OnTriggerEnter2D()
	
	void soldierMakeRocket(){
		if(Defenser.DEAD)
			return;
		// A right-tagged unit fires only while x <= 0 and a left-tagged one only while x >= 0, so
		// ground units stop shooting once they pass the centre.
		if(transform.position.x>0)
		{
			if(gameObject.tag=="right_soldier" || gameObject.tag=="right_tank" || gameObject.tag=="right_jeep")
				return;
		}
		if(transform.position.x<0)
		{
			if(gameObject.tag=="left_soldier" || gameObject.tag=="left_tank" || gameObject.tag=="left_jeep")
				return;
		}
		// The unit halts while firing: makeRocket runs after 0.2 s for soldiers or 0.5 s
		// otherwise, and soldierRun clears the fire animation and enemyPause after 1 s or 0.5 s.
		gameObject.GetComponent<Animator>().SetBool("fire", true);
		if(gameObject.tag=="left_soldier" || gameObject.tag=="right_soldier")
		{
			Invoke("soldierRun",1);
			Invoke("makeRocket", 0.2f);
		}
		else
		{
			Invoke("soldierRun",0.5f);
			Invoke("makeRocket", 0.5f);
		}
		enemyPause = true;
		
	}// soldierMakeRocket()
	void soldierRun(){
		gameObject.GetComponent<Animator>().SetBool("fire", false);
		enemyPause = false;
	}// soldierRun()
	
	void makeRocket(){
		
		if(Defenser.DEAD || shipHit)
			return;
		
		// Missiles start one unit above the enemy; non-soldiers also shift 2 left, and a
		// right_tank adds 4 back, ending 2 to the right instead.
		Vector3 position = transform.position;
		if(gameObject.tag=="left_soldier" || gameObject.tag=="right_soldier")
		{
			position.y++;
		}
		else
		{
			position.y++;
			position.x-=2;
		}
		// Soldiers and tanks fire tankMissile, and every other tag fires missile; both are turned
		// 90 degrees about the z axis.
		if(gameObject.tag=="left_soldier" || gameObject.tag=="right_soldier" || gameObject.tag=="left_tank" || gameObject.tag=="right_tank")
		{
			if(gameObject.tag=="right_tank")
				position.x+=4;
			Instantiate(tankMissile, position, Quaternion.AngleAxis(90, Vector3.forward));
		}
		else
			Instantiate(missile, position, Quaternion.AngleAxis(90, Vector3.forward));
	}// makeRocket()
	
	/// <summary>
	/// Builds a score popup from PointsFly digit sprites placed 0.5 apart leftwards, ones first,
	/// then a plus sign. For 150 the digits are 150%10 = 0, (150/10)%10 = 5 and 150/100 = 1, so it
	/// reads +150; under 100 only two digits are drawn, so 50 reads +50.
	/// </summary>
	void PointsFlying(){
		if(killPoints<100)
		{
			GameObject ones = Instantiate(PointsFly,transform.position,transform.rotation) as GameObject;
			ones.GetComponent<SpriteRenderer>().sprite = AssignImage(killPoints%10);
			
			Vector3 v = transform.position;
			v.x-=0.5f;
			
			GameObject tens = Instantiate(PointsFly,v,transform.rotation) as GameObject;
			tens.GetComponent<SpriteRenderer>().sprite = AssignImage(killPoints/10);
			
			Vector3 v2 = transform.position;
			v2.x-=1f;
			GameObject plus = Instantiate(PointsFly,v2,transform.rotation) as GameObject;
			plus.GetComponent<SpriteRenderer>().sprite = plusSymbol;
		}
		else
		{
			GameObject ones = Instantiate(PointsFly,transform.position,transform.rotation) as GameObject;
			ones.GetComponent<SpriteRenderer>().sprite = AssignImage(killPoints%10);
			
			Vector3 v = transform.position;
			v.x-=0.5f;
			GameObject tens = Instantiate(PointsFly,v,transform.rotation) as GameObject;
			tens.GetComponent<SpriteRenderer>().sprite = AssignImage((killPoints/10)%10);
			
			Vector3 v2 = transform.position;
			v2.x-=1f;
			GameObject hundreds = Instantiate(PointsFly,v2,transform.rotation) as GameObject;
			
			hundreds.GetComponent<SpriteRenderer>().sprite = AssignImage(killPoints/100);
			Vector3 v3 = transform.position;
			v3.x-=1.5f;
			GameObject plus = Instantiate(PointsFly,v3,transform.rotation) as GameObject;
			plus.GetComponent<SpriteRenderer>().sprite = plusSymbol;
		}
	}// PointsFlying()
	
	/// <summary>
	/// Digits 0 to 8 map to s0 to s8; any other value, including 9 or a negative, returns s9.
	/// </summary>
	Sprite AssignImage(int num){
		if(num==0)
			return s0;
		if(num==1)
			return s1;
		if(num==2)
			return s2;
		if(num==3)
			return s3;
		if(num==4)
			return s4;
		if(num==5)
			return s5;
		if(num==6)
			return s6;
		if(num==7)
			return s7;
		if(num==8)
			return s8;
		return s9;
	}// AssignImage()
}
