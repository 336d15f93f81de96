/*
 * Aims and fires the player's turret from mouse input in FixedUpdate. Holding inside a
 * lower-middle screen zone rotates missileShield and skips firing. Otherwise a press, or a hold
 * for gun 4, turns the turret toward the pointer. Once shootTime has passed and bulletCount has
 * ammo, the gun chosen by Defenser.GUN fires. Guns 1 to 3 start an animation and fire later in
 * stopGunAnim; gun 5 fires three rockets at once; any other gun fires one bullet at once.
 */
using UnityEngine;

public class turretGun : MonoBehaviour {
	
	public AudioClip chiu;
	
	
	private Camera cam;
	public Rigidbody2D rocket;
	public Rigidbody2D rocketSmall;
	public Rigidbody2D rocketbig;
	public Rigidbody2D bullet;
	public GameObject gunpos;
	public GameObject gun1;
	public GameObject gun2;
	public GameObject gun3;
	public GameObject missileShield;
	public GameObject rockets3;
	public GameObject Defenserz;
	
	private Vector3 mousePosition;
	private float shootTime = 1.0f;
	private Vector3 relativePosition;
	private int firedGun;
	
	// Use this for initialization
	void Start () {
		cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void FixedUpdate () {
		
		
		
		
		if (Input.GetMouseButton (0))
		{
			// Shield zone: the bottom third of the screen, between a third and 62.5% of the width.
			// On a 1000x600 screen that is y < 200 and 333 < x < 625.
			if(Input.mousePosition.y < Screen.height/3f)
			{
				if(Input.mousePosition.x > Screen.width/3)
				{
					if(Input.mousePosition.x < Screen.width/1.6f)
					{
						Vector3 wP = cam.ScreenToWorldPoint(Input.mousePosition);
						
						if(Input.mousePosition.y > Screen.height/20)
						{
							Vector3 rP = wP - gameObject.transform.position;
							// Atan2(-x, y) measures from the +y axis, so the shield's up direction
							// faces the pointer. A pointer straight to the right (x=1, y=0) gives
							// -90 degrees.
							missileShield.transform.rotation = Quaternion.Euler(0,0,Mathf.Atan2(-rP.x, rP.y) * Mathf.Rad2Deg);
						}
						return;
					}
				}
			}
		}
		
		// GetMouseButtonDown is true only on the press, so only gun 4 keeps firing while held,
		// paced by shootTime.
		if (Input.GetMouseButtonDown (0) || (Input.GetMouseButton(0) && Defenser.GUN == 4))
		{
			mousePosition = cam.ScreenToWorldPoint(Input.mousePosition);
			// Below Screen.height/20 the turret keeps its last rotation and relativePosition, so
			// the shot follows the previous aim.
			if(Input.mousePosition.y > Screen.height/20)
			{
				relativePosition = mousePosition - gameObject.transform.position;
				gameObject.transform.rotation = Quaternion.Euler(0,0,Mathf.Atan2(-relativePosition.x, relativePosition.y) * Mathf.Rad2Deg);
		
			}
			
			// Ammo is checked and taken before firing. An empty gun returns without changing
			// shootTime, and gun 1 uses no counter.
			if(Time.time >= shootTime)
			{
				
				if(Defenser.GUN == 2)
				{
					if(bulletCount.bulletCountGun2 < 1)
					{
						return;
					}
					bulletCount.bulletCountGun2--;
				}
			
				if(Defenser.GUN == 3)
				{
					if(bulletCount.bulletCountGun3 < 1)
					{
						return;
					}
					bulletCount.bulletCountGun3--;
				}
			
				if(Defenser.GUN == 4)
				{
					if(bulletCount.bulletCountGun4 < 1)
					{
						return;
					}
					bulletCount.bulletCountGun4--;
				}
			
				if(Defenser.GUN == 5)
				{
					if(bulletCount.bulletCountGun5 < 1)
					{
						return;
					}
					bulletCount.bulletCountGun5--;
				}
			
		
		
			// firedGun lets stopGunAnim fire and reset the right gun after the delay: 0.6 s for
			// guns 2 and 3, 0.25 s for gun 1.
			if(Defenser.GUN == 2 || Defenser.GUN == 3 || Defenser.GUN == 1)
			{
				firedGun = Defenser.GUN;
				if(Defenser.GUN == 2)
				{
					gun2.GetComponent <Animator>().SetBool("start", true);
					Invoke("stopGunAnim", 0.6f);
				}
				else if(Defenser.GUN == 3)
				{
					gun3.GetComponent <Animator>().SetBool("start", true);
					Invoke("stopGunAnim", 0.6f);
				}
				else
				{
					gun1.GetComponent <Animator>().SetBool("start", true);
					Invoke("stopGunAnim", 0.25f);
				}
			}
			else if(Defenser.GUN == 5)
			{
				Vector3 mvpos = gunpos.transform.position;
				// The three rockets start at x offsets 0, +0.5 and -0.5, and the side ones get an
				// extra outward push of 100. Force scales with relativePosition, so a farther
				// pointer gives a faster shot.
				Rigidbody2D roc = Instantiate(rocketbig,mvpos,transform.rotation) as Rigidbody2D;
				roc.AddForce(relativePosition*100);
				mvpos.x+= 0.5f;
				Rigidbody2D roc1 = Instantiate(rocketbig,mvpos,transform.rotation) as Rigidbody2D;
				roc1.AddForce(relativePosition*100);
				roc1.AddForce(Vector3.left * -100);
				mvpos.x-= 1.0f;
				Rigidbody2D roc2 = Instantiate(rocketbig,mvpos,transform.rotation) as Rigidbody2D;
				roc2.AddForce(relativePosition*100);
				roc2.AddForce(Vector3.left * 100);
				rockets3.SetActive(false);
				Invoke("rocket3on", 0.5f);
				Defenserz.audio.PlayOneShot(chiu,1.0f);
			}
			else
			{
				gunpos.SetActive(true);
			Invoke("stopGunPos", 0.1f);
			Rigidbody2D rb = Instantiate(bullet,gunpos.transform.position,transform.rotation) as Rigidbody2D;	
			rb.AddForce(relativePosition*300);
				Defenserz.audio.PlayOneShot(chiu,0.2f);
			}
			
			// Cooldown is 0.5 s for guns 2, 3 and 5, else 0.15 s. A gun-1 tap at t=1 allows the
			// next shot at 1.15, though its bullet leaves at 1.25.
			if(Defenser.GUN == 2 || Defenser.GUN == 3)
			{
				shootTime = Time.time + 0.5f;
			}
			else if(Defenser.GUN == 4)
			{
				shootTime = Time.time + 0.15f;
			}
			else if(Defenser.GUN == 5)
			{
				shootTime = Time.time + 0.5f;
			}
				else
				
			{
				shootTime = Time.time + 0.15f;
			}
		}
		}
	}
	
	void stopGunPos()
	{
		gunpos.SetActive(false);
	}
	
	/// <summary>
	/// Fires and resets the gun that started the animation, even if the player switched since.
	/// </summary>
	void stopGunAnim()
	{
		// Rockets are pushed with 150 times relativePosition and the gun-1 bullet with 300, the
		// same as the immediate bullet in FixedUpdate.
		if(firedGun == 3)
		{
			Rigidbody2D rb2 = Instantiate(rocket,gunpos.transform.position,transform.rotation) as Rigidbody2D;	
			rb2.AddForce(relativePosition*150);
			Defenserz.audio.PlayOneShot(chiu,1.0f);
		}
		else if(firedGun == 2)
		{
			Rigidbody2D rb2 = Instantiate(rocketSmall,gunpos.transform.position,transform.rotation) as Rigidbody2D;	
			rb2.AddForce(relativePosition*150);
			Defenserz.audio.PlayOneShot(chiu,1.0f);
		}
		else if(firedGun == 1)
		{
			Defenserz.audio.PlayOneShot(chiu,0.2f);
			Rigidbody2D rb = Instantiate(bullet,gunpos.transform.position,transform.rotation) as Rigidbody2D;	
			rb.AddForce(relativePosition*300);
			gunpos.SetActive(true);
			Invoke("stopGunPos", 0.1f);
		}
		
		
		if(firedGun == 3)
		{
			gun3.GetComponent <Animator>().SetBool("start", false);
		}
		else if(firedGun == 2)
		{
			gun2.GetComponent <Animator>().SetBool("start", false);
		}
		else if(firedGun == 1)
		{
			gun1.GetComponent <Animator>().SetBool("start", false);
		}
		
		
	}
	
	void rocket3on()
	{
		rockets3.SetActive(true);
	}
}
