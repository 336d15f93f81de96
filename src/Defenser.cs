/*
 * Runs the city dome during a level. Start resets the shared static match state and picks a
 * country name from the chosen world. Update watches for the end of the match and slides the
 * selected gun into view. Enemy missiles wear down dome_life and swap in damage sprites. OnGUI
 * draws a running HUD, or a summary once the match ends, and on a win adds the score to the saved
 * money total once. starSetter grades the kill count into stars and keeps the best result for each
 * world and level in PlayerPrefs.
 */
using UnityEngine;

public class Defenser : MonoBehaviour {
	
	/// <summary>
	/// Dome health. Each enemy missile removes 10, so 50 hits from the reset value of 500 bring it
	/// to zero.
	/// </summary>
	public static int dome_life = 500;
	public static int speedAdjuster =100;
	
	public static int SCORE ;

	int totalMoney;

	public Font font;
	bool addedMoney;
	
	public Sprite D1,D2,D3,D4,D5,D6,D7,D8,D9,D10;
	
	public GameObject shield,launcher,bottom;
	
	/// <summary>
	/// Selected gun, 1 to 5. Update moves the matching gun object toward onPos and the other guns
	/// toward offPos.
	/// </summary>
	public static int GUN = 1;
	
	public GameObject onPos,offPos,gameEnd;
	
	public GameObject star1,star2,star3,pointsTable,extraGunz;
	
	/// <summary>
	/// Set once the dome's life reaches zero. Start resets it because static fields keep their
	/// values when the scene is reloaded.
	/// </summary>
	public static bool DEAD = false;
	/// <summary>
	/// Guards starSetter so the grading and the PlayerPrefs write happen once per match.
	/// </summary>
	bool STARSET = false;
	
	/// <summary>
	/// Shows the "Zero Ammo!!" label. changeEmptyGun clears it two seconds after an empty gun 2 to
	/// 5 is seen.
	/// </summary>
	bool EmptyGun ;
	
	//check if its game end or not..
	public static int enemyKilled ;
	public static int enemyDead ;
	
	//waspKilled
	public static int waspKilled;
	
	//ship color
	public static Color Shipcolor;
	
	public GameObject gun1,gun2,gun3,gun4,gun5;

	string country;

	public GameObject IMrect;
	// Use this for initialization
	void Start () {
		//re-initilize the ship
		Shipcolor = new Color(Random.Range(0.2f,1f),Random.Range(0.2f,1f),Random.Range(0.2f,1f));


		// Restores normal speed and zeroes the counters, which would otherwise carry over from the
		// previous match.
		Time.timeScale=1;
		speedAdjuster=100;

		SCORE = 0;
		enemyKilled =0;
		waspKilled=0;
		enemyDead=0;
		DEAD = false;
		dome_life = 500;
		
		//set the total money
		totalMoney = PlayerPrefs.GetInt("totalMoney",0);

		//set the country..
		if(ChoseWorlds.WORLD==1)
		{
			country = "Amazon";
		}
		else if(ChoseWorlds.WORLD==2)
		{
			country = "Sahara";
		}
		else if(ChoseWorlds.WORLD==3)
		{
			country = "Skipia";
		}
		else if(ChoseWorlds.WORLD==4)
		{
			country = "Matrix";
		}
		else if(ChoseWorlds.WORLD==5)
		{
			country = "Dolsbury";
		}

	}

	void Update()
	{
		//find the end of game
		if(!STARSET)
			if(DEAD || (enemyDead==icemaker.enemyCount && icemaker.enemyCount>0) || (waspKilled == icemaker.waspCount && icemaker.waspCount>0) )
			{
				//setup the star etc..
				starSetter();
				// The end condition stays true once reached, so this flag stops the stars from
				// being graded again every frame.
				STARSET = true;
			}
		
		
		//Gun Slider Guy..
		//basically move till the center.
		if(GUN == 1)
		{

			// Gun 1 has no ammo check, so selecting it clears the warning at once.
			EmptyGun = false;
			//constant gun moving animation..
			gun1.SetActive(true);
			// Moves at most 5 units per second toward onPos, so the slide speed does not depend on
			// the frame rate.
			float step1 = 5*Time.deltaTime;
			gun1.transform.position = Vector3.MoveTowards(gun1.transform.position,onPos.transform.position,step1);
		}
		else
		{
			// Gun 1 is switched off half a second after it is deselected, which gives it time to
			// start sliding toward offPos. The other guns stay active.
			if(gun1.activeSelf)
				Invoke("makeInactive",0.5f);
			float step = 5*Time.deltaTime;
			gun1.transform.position = Vector3.MoveTowards(gun1.transform.position,offPos.transform.position,step);
		}
		
		if(GUN == 2)
		{
			// With zero ammo the warning is set, and changeEmptyGun is scheduled to clear it after
			// two seconds.
			if(bulletCount.bulletCountGun2 <=0)
			{
				EmptyGun = true;
				Invoke("changeEmptyGun",2f);
			}
			//constant gun moving animation..
			float step1 = 5*Time.deltaTime;
			gun2.transform.position = Vector3.MoveTowards(gun2.transform.position,onPos.transform.position,step1);
		}
		else
		{

			float step = 5*Time.deltaTime;
			gun2.transform.position = Vector3.MoveTowards(gun2.transform.position,offPos.transform.position,step);
		}
		
		
		
		if(GUN == 3)
		{
			if(bulletCount.bulletCountGun3 <=0)
			{
				EmptyGun = true;
				Invoke("changeEmptyGun",2f);
			}
			//constant gun moving animation..
			float step1 = 5*Time.deltaTime;
			gun3.transform.position = Vector3.MoveTowards(gun3.transform.position,onPos.transform.position,step1);
		}
		else
		{
			float step = 5*Time.deltaTime;
			gun3.transform.position = Vector3.MoveTowards(gun3.transform.position,offPos.transform.position,step);
		}
		
		
		if(GUN == 4)
		{
			if(bulletCount.bulletCountGun4 <=0)
			{
				EmptyGun = true;
				Invoke("changeEmptyGun",2f);
			}
			//constant gun moving animation..
			float step1 = 5*Time.deltaTime;
			gun4.transform.position = Vector3.MoveTowards(gun4.transform.position,onPos.transform.position,step1);
		}
		else
		{
			float step = 5*Time.deltaTime;
			gun4.transform.position = Vector3.MoveTowards(gun4.transform.position,offPos.transform.position,step);
		}
		
		
		if(GUN == 5)
		{
			if(bulletCount.bulletCountGun5 <=0)
			{
				EmptyGun = true;
				Invoke("changeEmptyGun",2f);
			}
			//constant gun moving animation..
			float step1 = 5*Time.deltaTime;
			gun5.transform.position = Vector3.MoveTowards(gun5.transform.position,onPos.transform.position,step1);
		}
		else
		{
			float step = 5*Time.deltaTime;
			gun5.transform.position = Vector3.MoveTowards(gun5.transform.position,offPos.transform.position,step);
		}
		
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		// A missile that hits stops colliding and plays its destroy animation, and it is removed
		// 0.5 seconds later. The dome flashes pink, and NutraliseColor turns it back to white
		// after 0.2 seconds.
		if(collision.gameObject.tag=="enemyMissile")
		{
			Destroy(collision.gameObject,0.5f);
			this.renderer.material.color = new Color(1,0.2f,0.5f);
			Invoke("NutraliseColor",0.2f);
			collision.gameObject.collider2D.enabled = false;
			//playing destroy enemy animation...
			collision.gameObject.GetComponent<Animator>().SetBool("start",true);
			dome_life -= 10;
		}
		// The sprite is picked on every collision, not only on missile hits, in 50-point bands:
		// 500 to 451 shows D1, 450 to 401 shows D2, and so on down to 50 to 1 for D10. For
		// example, the first hit takes life from 500 to 490 and the sprite stays D1, while the
		// fifth hit reaches 450 and shows D2.
		if(dome_life>450)
		{
			
			//set damage 1
			GetComponent<SpriteRenderer>().sprite = D1;
		}
		else if(dome_life>400)
		{
			GetComponent<SpriteRenderer>().sprite = D2;
		}
		else if(dome_life>350)
		{
			GetComponent<SpriteRenderer>().sprite = D3;
		}
		else if(dome_life>300)
		{
			GetComponent<SpriteRenderer>().sprite = D4;
		}
		else if(dome_life>250)
		{
			GetComponent<SpriteRenderer>().sprite = D5;
		}
		else if(dome_life>200)
		{
			GetComponent<SpriteRenderer>().sprite = D6;
		}
		else if(dome_life>150)
		{
			GetComponent<SpriteRenderer>().sprite = D7;
		}
		else if(dome_life>100)
		{
			GetComponent<SpriteRenderer>().sprite = D8;
		}
		else if(dome_life>50)
		{
			GetComponent<SpriteRenderer>().sprite = D9;
		}
		else if(dome_life>0)
		{
			GetComponent<SpriteRenderer>().sprite = D10;
		}
		else
		{
			// At zero or below, the dome plays its destruction animation and the launcher, shield
			// and bottom are switched off. makeDomeInvisible hides the sprite a second later, and
			// DEAD brings up the loss screen.
			gameObject.GetComponent<Animator>().enabled= true;
			gameObject.GetComponent<Animator>().SetBool("start",true);
			//basically kill everything first before killing the base.
			launcher.SetActive(false);
			shield.SetActive(false);
			bottom.SetActive(false);

			//basically make it invisible
			Invoke("makeDomeInvisible",1f);//basically when animation is over destroy the animation guy...
			
			DEAD = true;
		}
	}
	
	
	void OnGUI()
	{
		float t = Mathf.PingPong(Time.time, 1);
		GUIStyle titleStyle = new GUIStyle();
		titleStyle.font = font;
		titleStyle.normal.textColor = new Color(1,1,1);
		titleStyle.fontSize = Screen.height/10;
		
		
		GUIStyle hudStyle = new GUIStyle();
		hudStyle.font = font;
		hudStyle.normal.textColor = Color.Lerp(Color.red, Color.green, t);
		hudStyle.fontSize = Screen.height/30;

		GUIStyle textStyle = new GUIStyle();
		textStyle.font = font;
		textStyle.normal.textColor = new Color(1,1,1);
		textStyle.fontSize = Screen.height/20;


		if(EmptyGun)
			GUI.Label(new Rect(Screen.width/2.3f,Screen.height/2f,Screen.width/5,Screen.height/12), "Zero Ammo!!", textStyle);
		
		// Same end condition as in Update: the dome is dead, every counted enemy is dead, or every
		// counted wasp is killed. The counts must be above zero so that a level with none of them
		// does not end at once.
		if(DEAD || (enemyDead==icemaker.enemyCount && icemaker.enemyCount>0) || (waspKilled == icemaker.waspCount && icemaker.waspCount>0) )
		{
			//disable some items.
			extraGunz.SetActive(false);
			pointsTable.SetActive(false);
			//lil bit of logic to show the 100 % :P
			float percent = (float)enemyKilled / icemaker.enemyCount * 100;
			if(ChooseLevel.LEVEL==10)
				percent = 100;

			GUI.Label(new Rect(Screen.width/7f,Screen.height/(2f-0.1f),Screen.width/5,Screen.height/12), "Kill % : " +percent.ToString() , textStyle);

			GUI.Label(new Rect(Screen.width/7f,Screen.height/1.7f,Screen.width/5,Screen.height/12), "Country: " + country , textStyle);

			GUI.Label(new Rect(Screen.width/7f,Screen.height/(2f-0.45f),Screen.width/5,Screen.height/12), "Level: "+ ChooseLevel.LEVEL , textStyle);

			GUI.Label(new Rect(Screen.width/7f,Screen.height/1.43f,Screen.width/5,Screen.height/12),  "Score: " + SCORE, textStyle);


			GUI.Label(new Rect(Screen.width/7f,Screen.height/1.33f,Screen.width/5,Screen.height/12), "Total Money: " + (totalMoney + SCORE), textStyle);


			//you have failed...
			if(DEAD)
			{
				gameEnd.SetActive(true);

				GUI.Label(new Rect(Screen.width/10f,Screen.height/2.5f,Screen.width/5,Screen.height/12), "City Lost!! ", titleStyle);
				
			}//YOUR VICTORY
			else
			{	
				gameEnd.SetActive(true);
				

				// OnGUI runs many times per frame, so addedMoney makes sure the score is added to
				// the saved total only once.
				if(!addedMoney)
				{
					PlayerPrefs.SetInt("totalMoney",totalMoney+SCORE);
					addedMoney = true;
				}
				GUI.Label(new Rect(Screen.width/10f,Screen.height/2.5f,Screen.width/5,Screen.height/12), "City Defended !! ", titleStyle);
			}
		}//ordinary kind of...
		else
		{

			GUI.Label(new Rect(Screen.width/10f,Screen.height/10f,Screen.width/5,Screen.height/12), "Country: " + country , hudStyle);

			GUI.Label(new Rect(Screen.width/10f,Screen.height/7f,Screen.width/5,Screen.height/12), "Level: "+ ChooseLevel.LEVEL , hudStyle);

			GUI.Label(new Rect(Screen.width/10f,Screen.height/5f,Screen.width/5,Screen.height/12),  "Score: " + SCORE, hudStyle);
			
			
			GUI.Label(new Rect(Screen.width/10f,Screen.height/4f,Screen.width/5,Screen.height/12),  "Money: " + (totalMoney+SCORE), hudStyle);
		}
	}
	
	void NutraliseColor ()
	{
		this.renderer.material.color = new Color(1,1,1);
	}
	
	void makeDomeInvisible()
	{
		gameObject.GetComponent<SpriteRenderer>().enabled  = false;
	}
	
	void makeInactive()
	{
		gun1.SetActive(false);
	}
	
	void starSetter()
	{
		IMrect.SetActive(true);
		//find the current star value...
		//write the process to determine the number of stars.
		int currentStar = PlayerPrefs.GetInt("W"+ChoseWorlds.WORLD+"L"+ChooseLevel.LEVEL+"S",0);
		// A loss earns -1. The saved value defaults to 0, so a loss never replaces a saved result.
		int earnedStar = -1;
		// The thresholds use integer division of enemyCount. With 30 enemies, fewer than 10 kills
		// earn 0 stars, 10 to 15 earn 1, 16 to 23 earn 2, and 24 or more earn 3.
		if(DEAD)
		{
			
			//nothing special just return..
			//it shud automatically set to -1...;
			earnedStar = -1;
		}
		else	if(enemyKilled < icemaker.enemyCount/3)
		{
			//0
			earnedStar = 0;
		}
		else if(enemyKilled <= icemaker.enemyCount/2)
		{
			//1
			earnedStar= 1;
		}
		else if(enemyKilled < 4*icemaker.enemyCount/5)
		{
			//2
			earnedStar = 2;
		}
		else
		{
			//3
			earnedStar = 3;
		}
		//setting the level to base star, on a victory
		if(ChooseLevel.LEVEL==10 && !DEAD)
			earnedStar = 3;
		//check for max score level..
		if(currentStar < earnedStar)
		{
			// Only a better result is saved, so earning 0 stars on an unplayed level writes
			// nothing. A level 10 win is forced to 3 stars, which writes the L10 key that
			// ChoseWorlds checks before it lets the next world start.
			PlayerPrefs.SetInt("W"+ChoseWorlds.WORLD+"L"+ChooseLevel.LEVEL+"S",earnedStar);
			currentStar = earnedStar;
		}
		//setting the star emissions..
		if(currentStar <=0)
		{
			// Stars not earned are tinted blue and earned ones white. The count shown is the saved
			// best, not only this match's result.
			star1.renderer.material.color = new Color(0,0,1);
			star2.renderer.material.color = new Color(0,0,1);
			star3.renderer.material.color = new Color(0,0,1);
		}
		else
		{
			//make the first star to light.. :D
			if(currentStar >= 1)
			{
				star1.renderer.material.color = new Color(1,1,1);
			}
			else
			{
				star1.renderer.material.color = new Color(0,0,1);
			}
			//make the second star to light.. :D
			if(currentStar>=2)
			{
				star2.renderer.material.color = new Color(1,1,1);
			}
			else
			{
				star2.renderer.material.color = new Color(0,0,1);
			}
			//make the third star to light.. :D
			if(currentStar>=3)
			{
				star3.renderer.material.color = new Color(1,1,1);
			}
			else
			{
				star3.renderer.material.color = new Color(0,0,1);
			}
		}
	}

	void changeEmptyGun()
	{
		EmptyGun = false;
	}
	
}
