/*
 * Moves a parachute that carries an orb. It bobs up and down until a missile or bullet hits it;
 * then the parachute vanishes and the orb falls. Start gives the orb one of seven sprite-and-tag
 * pairs at random and schedules BOOL to flip bobUp. Update reads bobUp and hit to pick a target.
 * OnTriggerEnter2D sets hit and Drop together, after which Update no longer moves the object.
 */
using UnityEngine;

public class parachutFly : MonoBehaviour {
	private bool hit;
	private bool Drop;
	public Sprite orb1; 
	public Sprite orb2; 
	public Sprite orb25;
	public Sprite orb30;
	public Sprite orb3;
	public Sprite orb4;
	public Sprite orb5;
	
	public GameObject orb;
	private bool bobUp=true;
	private float step;
	private int orbStyle;
	
	private GameObject Player;
	
	void Start () {
		// Flips bobUp every 0.5 s, so Update moves the bob target alternately up and down.
		InvokeRepeating("BOOL",0.5f,0.5f);
		Player= GameObject.FindGameObjectWithTag("Player");
		
		// The integer Random.Range excludes its upper bound, so orbStyle is 1 to 7. Values 1 to 6
		// pick their own branch, and 7 falls to the final else (orb25).
		orbStyle = Random.Range(1,8);
		if(orbStyle == 1)
		{
			orb.GetComponent<SpriteRenderer>().sprite=orb1;
			orb.tag = "orb1";
		}
		else if(orbStyle == 2)
		{
			orb.GetComponent<SpriteRenderer>().sprite=orb2;
			orb.tag = "orb2";
			
		}
		else if(orbStyle == 3)
		{
			orb.GetComponent<SpriteRenderer>().sprite=orb3;
			orb.tag = "orb3";
			
		}
		else if(orbStyle == 4)
		{
			orb.GetComponent<SpriteRenderer>().sprite=orb4;
			orb.tag = "orb4";
			
		}
		else if(orbStyle == 5)
		{
			orb.GetComponent<SpriteRenderer>().sprite=orb5;
			orb.tag="orb5";
			
		}
		else if(orbStyle == 6)
		{
			orb.GetComponent<SpriteRenderer>().sprite=orb30;
			orb.tag="orb30";
			
		}
		else
		{
			orb.GetComponent<SpriteRenderer>().sprite=orb25;
			orb.tag="orb25";
			
		}
		gameObject.rigidbody2D.AddForce(Vector3.left*0.005f);
	}
	
	void Update () {
		Vector3 Target;
		if(hit)
		{
			step = (1.0f* Time.deltaTime);
			Target=Player.transform.position;
		}
		else
		{
			Target=gameObject.transform.position;
			if(bobUp)
			{
				// The target sits 0.5 above or below the current position and is approached at 0.3
				// units/s, so each half-second phase moves about 0.15 units.
				Target.y+=0.5f;
			}
			else{
				Target.y-=0.5f;
			}
			step = (0.3f * Time.deltaTime);
		}
		
		if(!Drop)
		{transform.position = Vector3.MoveTowards(transform.position, Target, step);}
		
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.tag == "missile1" || collider.gameObject.tag == "missile2" || collider.gameObject.tag == "50calbullet")
		{
			hit = true;
			Drop = true;
			gameObject.GetComponent<SpriteRenderer>().sprite =null;
			gameObject.collider2D.enabled=false;
			// The orb gets its own Rigidbody2D with gravity so it falls, while the parachute's
			// sprite and collider are removed.
			orb.AddComponent<Rigidbody2D>();
			orb.rigidbody2D.gravityScale=1;
		}
	}
	
	void BOOL()
	{
		bobUp = !bobUp;
	}
}
