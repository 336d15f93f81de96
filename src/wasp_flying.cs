/*
 * Drives a flying enemy that wanders to random points, drops rocket volleys and dies after enough
 * hits. Start sets life, size, speed, colour and kill points from the world and level, then
 * schedules Move. Move and Shoot reschedule each other, with Shoot also scheduling ReleaseRocket.
 * Update flies toward the destination Move picked and mirrors the sprite to face it.
 * OnTriggerEnter2D takes damage and, when LIFE first reaches zero, stops that loop, adds the score
 * and shows the points through PointsFlying and AssignImage.
 */
using UnityEngine;

public class wasp_flying : MonoBehaviour {
	
	
	public AudioClip releaseRocket;
	public AudioClip bulletHit;
	public AudioClip rocketHit;
	public AudioClip Blast;

	public GameObject pos1;
	public GameObject Rocket;
	public GameObject PointsFly;
	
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
	
	/// <summary>
	/// missile1 and 50calbullet hits take 1 LIFE and missile2 takes 2. Once LIFE is 0 or below,
	/// Update stops moving the wasp.
	/// </summary>
	private int LIFE;
	private Vector3 destination;
	private int killPoints;
	
	private float size;
	private float SPEED;
	
	private bool waspDying;

	

	// Use this for initialization
	void Start () {
		
		// Per world, this sets life, size, speed and kill points. Level 5 then overrides life,
		// scale and points but keeps the speed.
		if(ChoseWorlds.WORLD == 1)
		{
			gameObject.renderer.material.color = new Color(1.0f, 1.0f, 1.0f);
			LIFE = 50;
			size = 1.5f;
			SPEED = 1f;
			killPoints = 300;
		}
		
	else	if(ChoseWorlds.WORLD == 2)
		{
			LIFE = 30;
			size = 1.0f;
			SPEED = 1.2f;
			killPoints = 250;
			
			gameObject.renderer.material.color = new Color(0.3f, 0.3f, 1.0f);
		}
		else	if(ChoseWorlds.WORLD == 3)
		{
			LIFE = 20;
			size = 1.7f;
			SPEED = 1.5f;
			killPoints = 300;
			
			gameObject.renderer.material.color = new Color(0.3f, 1.0f, 0.3f);
		}
		else	if(ChoseWorlds.WORLD == 4)
		{
			LIFE = 10;
 			size = 0.8f;
			killPoints = 400;
			SPEED = 1.7f;
			
			gameObject.renderer.material.color = new Color(1.0f, 0.0f, 1.0f);
		}
		
		else	if(ChoseWorlds.WORLD == 5)
		{
			
			gameObject.renderer.material.color = new Color(Random.Range(0.1f, 0.9f), Random.Range(0.1f, 0.9f), Random.Range(0.1f, 0.9f));
			size = 1;
			killPoints = 500;
			LIFE = 10;
			SPEED = 2;
		}
		
		if(ChooseLevel.LEVEL == 5)
		{
			LIFE = 5;
			size = 0.5f;
			killPoints = 200;
		}
		
		Invoke ("Move",1.0f/SPEED);
	}
	
	// Update is called once per frame
	void Update () {
		if(LIFE <= 0)
		{
			return;
		}
		
		// Speed is 5 units/s times SPEED, for example 10 units/s in world 5.
		float step = SPEED * 5* Time.deltaTime;
		
		Vector3 facingScale = new Vector3(size,size,size);
		
		// A negative x scale mirrors the sprite when the destination lies to the right. When it is
		// to the left or level, the scale stays positive.
		if(transform.position.x - destination.x < 0)
		{
			facingScale = new Vector3(-size,size,size);
		}
		
		if(transform.position.x - destination.x > 0)
		{
			facingScale = new Vector3(size,size,size);
		}
		
		transform.localScale = facingScale;
		
		transform.position = Vector3.MoveTowards(transform.position,destination, step);
	}
	
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.tag == "missile1" || collider.gameObject.tag == "missile2")
		{
			audio.PlayOneShot(rocketHit);
			
			if(collider.gameObject.tag == "missile1")
			{
				LIFE --;
			}
			else
			{
				LIFE-=2;
			}
			
			// The projectile lingers 1 s to play its hit animation, with physics frozen and
			// collider off so it cannot hit again.
			Destroy(collider.gameObject, 1f);
			
			
			collider.gameObject.GetComponent <Animator>().SetBool("start", true);
			collider.gameObject.rigidbody2D.isKinematic = true;
			collider.gameObject.collider2D.enabled = false;
		}
		
		else if(collider.gameObject.tag == "50calbullet")
		{
			audio.PlayOneShot(bulletHit);
			LIFE --;
			Destroy(collider.gameObject, 1f);
			
			collider.gameObject.GetComponent <Animator>().SetBool("start", true);
			collider.gameObject.rigidbody2D.isKinematic = true;
			collider.gameObject.collider2D.enabled = false;
		}
	
		
		
		
		// waspDying stops later hits on a dying wasp from adding score twice. Gravity 2 pulls the
		// body down during the blast until it is destroyed 0.8 s later.
		if(LIFE <=0)
		{
			if(waspDying)
			{
				return;
			}
			waspDying = true;
			// A dying wasp moves, shoots and drops no more rockets.
			CancelInvoke();
			
			audio.PlayOneShot(Blast);
			
			// Only level 10 counts kills in Defenser.waspKilled.
			if(ChooseLevel.LEVEL == 10)
			{
				Defenser.waspKilled ++;
			}
			
			gameObject.GetComponent <Animator>().SetBool("blast", true);
			gameObject.rigidbody2D.gravityScale = 2;
			Defenser.SCORE += killPoints;
			PointsFlying();
			Destroy(gameObject, 0.8f);
		}
	}
	
	/// <summary>
	/// Shoot runs 1.5 s after Move, the volley 1.3 s after Shoot, and the next Move 2.5 s after
	/// Shoot, so one cycle takes 4 s. The x target is an integer from -7 to 6, and y is a float
	/// from 1.0 to 3.5.
	/// </summary>
	void Move()
	{
		GetComponent <Animator>().SetBool("start", false);
		destination = new Vector3(Random.Range(-7,7), Random.Range(1.0f,3.5f), 0);
		Invoke ("Shoot",1.5f);
	}
	
	void Shoot()
	{
		Invoke ("ReleaseRocket",1.3f);
		GetComponent <Animator>().SetBool("start", true);
		
		Invoke ("Move",2.5f);
	}
	
	/// <summary>
	/// Six rockets form two columns of three, at x+1 and x-1 with y offsets -0.5, 0 and +0.5. Each
	/// is at half the wasp's size and turned 90 degrees.
	/// </summary>
	void ReleaseRocket()
	{
		audio.PlayOneShot(releaseRocket);
		Invoke("StopRocket", 0.5f);
		Vector3 pos = transform.position;
		pos.y -= 0.5f;
		pos.x ++;
		Vector3 scale = new Vector3(size/2,size/2,size/2);
		GameObject rocketpt = Instantiate(Rocket,pos, Quaternion.AngleAxis(90,Vector3.forward)) as GameObject;
		rocketpt.transform.localScale = scale;
		
		
		pos.y +=0.5f;
		rocketpt = Instantiate(Rocket,pos, Quaternion.AngleAxis(90,Vector3.forward)) as GameObject;
		rocketpt.transform.localScale = scale;
		
		pos.y +=0.5f;
		rocketpt = Instantiate(Rocket,pos, Quaternion.AngleAxis(90,Vector3.forward)) as GameObject;
		rocketpt.transform.localScale = scale;
		
		pos.x-= 2;
		rocketpt = Instantiate(Rocket,pos, Quaternion.AngleAxis(90,Vector3.forward)) as GameObject;
		rocketpt.transform.localScale = scale;
		
		pos.y -=0.5f;
		rocketpt = Instantiate(Rocket,pos, Quaternion.AngleAxis(90,Vector3.forward)) as GameObject;
		rocketpt.transform.localScale = scale;
		
		pos.y -=0.5f;
		rocketpt = Instantiate(Rocket,pos, Quaternion.AngleAxis(90,Vector3.forward)) as GameObject;
		rocketpt.transform.localScale = scale;
		
		
		// pos1 stays shown for 0.5 s until StopRocket hides it.
		pos1.SetActive(true);
		
		
	}
	
	void StopRocket()
	{
		pos1.SetActive(false);
	}
	
	/// <summary>
	/// Ones digit sits at the wasp, then each higher digit 0.5 further left, then "+". For 300 that
	/// gives 0, 0, 3 and "+".
	/// </summary>
	void PointsFlying()
	{
		// Below 100 only two digits are drawn, and killPoints/10 is the tens digit. Every value
		// Start assigns is 200 or more, so those take the else branch.
		if( killPoints < 100)
		{
			GameObject ones = Instantiate(PointsFly,transform.position, transform.rotation) as GameObject;
			ones.GetComponent <SpriteRenderer>().sprite = AssignImage(killPoints%10);
			Vector3 p = transform.position;
			p.x-=0.5f;
			
			GameObject tens = Instantiate(PointsFly,p, transform.rotation) as GameObject;
			tens.GetComponent <SpriteRenderer>().sprite = AssignImage(killPoints/10);
			
			Vector3 p2 = transform.position;
			p2.x-=1.0f;
			
			GameObject plus = Instantiate(PointsFly,p2, transform.rotation) as GameObject;
			plus.GetComponent <SpriteRenderer>().sprite = plusSymbol;
			
			
		}
		else
		{
			GameObject ones = Instantiate(PointsFly,transform.position, transform.rotation) as GameObject;
			ones.GetComponent <SpriteRenderer>().sprite = AssignImage(killPoints%10);
			Vector3 p = transform.position;
			p.x-=0.5f;
			
			GameObject tens = Instantiate(PointsFly,p, transform.rotation) as GameObject;
			tens.GetComponent <SpriteRenderer>().sprite = AssignImage((killPoints/10)%10);
			
			Vector3 p2 = transform.position;
			p2.x-=1.0f;
			
			GameObject hundreds = Instantiate(PointsFly,p2, transform.rotation) as GameObject;
			// killPoints/100 is a single digit only up to 999; for 500 it gives 5.
			hundreds.GetComponent <SpriteRenderer>().sprite = AssignImage(killPoints/100);
			Vector3 p3 = transform.position;
			p3.x-=1.5f;
			
			GameObject plus = Instantiate(PointsFly,p3, transform.rotation) as GameObject;
			plus.GetComponent <SpriteRenderer>().sprite = plusSymbol;
			
		}
		
	}
	
	/// <summary>
	/// Maps 0 to 8 to their sprites. Any other number, including 9, negatives and values above 9,
	/// returns s9.
	/// </summary>
	Sprite AssignImage(int num)
	{
		if(num == 0)
		{
			return s0;
		}
		else if(num == 1)
		{
			return s1;
		}
		else if(num == 2)
		{
			return s2;
		}
		else if(num == 3)
		{
			return s3;
		}
		else if(num == 4)
		{
			return s4;
		}
		else if(num == 5)
		{
			return s5;
		}
		else if(num == 6)
		{
			return s6;
		}
		else if(num == 7)
		{
			return s7;
		}
		else if(num == 8)
		{
			return s8;
		}
			
		else
		{
			return s9;
		}
	}
}
