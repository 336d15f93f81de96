/*
 * Runs one shop button whose role comes from its GameObject name: buy2 to buy5 sell ammo for guns
 * 2 to 5, and buy6 raises the shield level. Money, ammo counts, shield level and the low-money
 * message are static, so every button instance shares them. A press (OnMouseDown) checks the
 * price, deducts money and adds ammo or a level. The release (OnMouseUp) then writes money and
 * shield level to PlayerPrefs. OnGUI draws the money readout from the buy2 instance, and the price
 * and ammo table from the other instances while shopbox is active.
 */
using UnityEngine;

public class bulletCount : MonoBehaviour {
	public static int totalMoney;
	
	/// <summary>
	/// Shield level runs from 1 to 5 and is loaded and saved only by the buy6 instance; leaving
	/// level n costs 5000*n.
	/// </summary>
	public static int shieldVal = 1;
	
	//Gun bullet count variables only, first one is gun 1 bullet which is always infinite;
	public static int bulletCountGun2;
	public static int bulletCountGun3;
	public static int bulletCountGun4;
	public static int bulletCountGun5;
	
	public AudioClip cash;
	public AudioClip lowMon;
	
	public GameObject shopbox;
	public GameObject shield;
	public Font font;
	public Sprite s1;
	public Sprite s2;
	public Sprite s3;
	public Sprite s4;
	public Sprite s5;
	
	/// <summary>
	/// Stays true for three seconds after a failed purchase, and while it is true the buy2 label
	/// shows MoneyText instead of the money total, whichever button failed.
	/// </summary>
	private static bool lowMoney;
	private static string MoneyText;
	private string shieldmoney;
	
	void Start () {
		if(gameObject.name=="buy6")
		{
			shieldVal = PlayerPrefs.GetInt("shieldVal", 1);
			shieldSetter();
		}
		// Ammo counts are not read from PlayerPrefs, so every instance's Start sets them back to
		// zero.
		bulletCountGun2 = 0;
		bulletCountGun3 = 0;
		bulletCountGun4 = 0;
		bulletCountGun5 = 0;
		// GetInt returns 0 when the key is missing, so a first run starts with no money.
		totalMoney = PlayerPrefs.GetInt("totalMoney");
	}// Start()
	
	void OnMouseUp () {
		gameObject.renderer.material.color = new Color(1f,1f,1f);
		gameObject.transform.localScale = new Vector3(3f, 3f, 3f);
		
		// Saving happens on release, after OnMouseDown has already changed the statics, so the
		// purchase made by this press is what gets stored.
		PlayerPrefs.SetInt("totalMoney", totalMoney);
		if(gameObject.name=="buy6")
		{
			PlayerPrefs.SetInt("shieldVal", shieldVal);
			shieldSetter();
		}
	}// OnMouseUp()
	
	void OnMouseDown () {
		gameObject.renderer.material.color = new Color(.5f,.5f,.5f);  // This small effect is used to provide touch feedback on a pressed button
		gameObject.transform.localScale = new Vector3(3.0f, 3.0f, 3.0f);		
		
		if(gameObject.name=="buy2")
		{
      // A failed purchase shows the message, schedules killMoneyText to clear it after 3 seconds
      // and returns before anything is bought; each buy branch repeats this pattern.
      if(totalMoney < 300)
			{
        MoneyText = "Low Money";
				lowMoney = true;
				Invoke("killMoneyText", 3);
				audio.PlayOneShot(lowMon);
        return;
       }
			bulletCountGun2+=5;
			totalMoney -= 300;
			audio.PlayOneShot(cash);
		}
		
		else if(gameObject.name=="buy3")
		{
			if(totalMoney < 500)
			{
        MoneyText = "Low Money";
				lowMoney = true;
				audio.PlayOneShot(lowMon);
				Invoke("killMoneyText", 3);
        return;
       }
			bulletCountGun3+=5;
			totalMoney -= 500;
			audio.PlayOneShot(cash);
		}
		else if(gameObject.name=="buy4")
		{
			if(totalMoney < 500)
			{
        MoneyText = "Low Money";
				lowMoney = true;
				audio.PlayOneShot(lowMon);
				Invoke("killMoneyText", 3);
        return;
       }
			bulletCountGun4+=30;
			totalMoney -= 500;
			audio.PlayOneShot(cash);
		}
		else if(gameObject.name=="buy5")
		{
			if(totalMoney < 1500)
			{
        MoneyText = "Low Money";
				lowMoney = true;
				audio.PlayOneShot(lowMon);
				Invoke("killMoneyText", 3);
          return;
       }
			bulletCountGun5+=10;
			totalMoney -= 1500;
			audio.PlayOneShot(cash);
		}
		else if(gameObject.name=="buy6")
		{
			// Upgrading from level n costs 5000*n. At level 3 the check needs at least 15000, then
			// shieldVal becomes 4 and 15000 is deducted below. At level 5 or above no price test
			// matches, so the Max Level branch answers instead.
			if( (shieldVal==1 && totalMoney<5000) || (shieldVal==2 && totalMoney<10000) || (shieldVal==3 && totalMoney<15000) || (shieldVal==4 && totalMoney<20000) )
			{
				MoneyText="Low Money";
				lowMoney = true;
				audio.PlayOneShot(lowMon);
				Invoke("killMoneyText", 3);
				return;
			}
			else if( shieldVal>=5 )
				{
					MoneyText="Max Level";
					lowMoney = true;
					audio.PlayOneShot(lowMon);
					Invoke("killMoneyText",3);
					return;
				}
			
			// The level is raised first, so each branch below matches the new level and deducts
			// the price of the level just left.
			shieldVal++;
			if(shieldVal==2)
			{
				totalMoney -= 5000;
			}
			else if(shieldVal==3)
			{
				totalMoney -= 10000;
			}
			else if(shieldVal==4)
			{
				totalMoney -= 15000;
			}
			else if(shieldVal==5)
			{
				totalMoney -= 20000;
			}
			audio.PlayOneShot(cash);
		}
	}// OnMouseDown()
	
	void OnGUI () {
		if(shieldVal==1)
		{
			shieldmoney = "5000";
		}
		else if(shieldVal==2)
		{
			shieldmoney = "10000";
		}
		else if(shieldVal==3)
		{
			shieldmoney = "15000";
		}
		else if(shieldVal==4)
		{
			shieldmoney = "20000";
		}
		else if(shieldVal>=5)
		{
			shieldmoney = "Max";
		}
		
		
		// PingPong moves t from 0 to 1 and back every two seconds, so the text fades between red
		// and green.
		float t = Mathf.PingPong(Time.time, 1.0f);
		// Define the GUI style
		GUIStyle buyStyle = new GUIStyle();
		buyStyle.font = font;
		buyStyle.normal.textColor = Color.Lerp(Color.red, Color.green, t);
		// Integer division scales text to the screen: a 1080-pixel-high screen gives size 49.
		buyStyle.fontSize = Screen.height / 22 ;
		
		
		if(gameObject.name=="buy2")
		{
      string displayString;
      if(lowMoney == true)
        displayString = MoneyText;
      else
        displayString = "Money : "+totalMoney.ToString();

	  GUI.Label(new Rect(Screen.width /2.5f,Screen.height/10f,Screen.width/5,Screen.height/12),displayString,buyStyle); //Displays Total Money
		}
	
		else if(shopbox.activeSelf)
		{
	  GUI.Label(new Rect(Screen.width /2.455f,Screen.height/2.5f,Screen.width/5,Screen.height/12),"$ 300", buyStyle); //Gun Healing Station $
	  GUI.Label(new Rect(Screen.width /2.455f,Screen.height/2f,Screen.width/5,Screen.height/12),"$ 500",buyStyle); //Bullet Meteor $
	  GUI.Label(new Rect(Screen.width /2.455f,Screen.height/1.65f,Screen.width/5,Screen.height/12),"$ 500",buyStyle); //Bullet Ball $
	  GUI.Label(new Rect(Screen.width /2.455f,Screen.height/1.4f,Screen.width/5,Screen.height/12),"$ 1500",buyStyle); //Final Nuclear Shot $
	  //shield price
	  if(gameObject.name=="buy6")
		{	
		GUI.Label(new Rect(Screen.width /2.455f,Screen.height/1.2f,Screen.width/5,Screen.height/12),"$ "+shieldmoney,buyStyle); //Shield $
		}
	  GUI.Label(new Rect(Screen.width /2.455f,(Screen.height/3.2f),Screen.width/5,Screen.height/12),"---",buyStyle);
	  
	  GUI.Label(new Rect(Screen.width /1.8f,Screen.height/2.5f,Screen.width/5,Screen.height/12),bulletCountGun2.ToString(),buyStyle);
	  GUI.Label(new Rect(Screen.width /1.8f,Screen.height/2f,Screen.width/5,Screen.height/12),bulletCountGun3.ToString(),buyStyle);
	  GUI.Label(new Rect(Screen.width /1.8f,Screen.height/1.65f,Screen.width/5,Screen.height/12),bulletCountGun4.ToString(),buyStyle);
	  GUI.Label(new Rect(Screen.width /1.8f,Screen.height/1.4f,Screen.width/5,Screen.height/12),bulletCountGun5.ToString(),buyStyle);
	  if(gameObject.name=="buy6")
		{	
		GUI.Label(new Rect(Screen.width /1.85f,Screen.height/1.2f,Screen.width/5,Screen.height/12),"Level "+shieldVal.ToString(),buyStyle);
		}
	  GUI.Label(new Rect(Screen.width /1.8f,(Screen.height/3.2f),Screen.width/5,Screen.height/12),"---",buyStyle);
	  
	  GUI.Label(new Rect(Screen.width/3.4f, Screen.height/4.8f, Screen.width/5, Screen.height/12),"Gun", buyStyle);
	  GUI.Label(new Rect(Screen.width/2.5f, Screen.height/4.8f, Screen.width/5, Screen.height/12),"Ammo\nCost", buyStyle);
	  GUI.Label(new Rect (Screen.width /1.8f, Screen.height/4.8f, Screen.width/5, Screen.height/12),"Ammo\nCount",buyStyle);
	
		}
	
	}// OnGUI()
	/// <summary>
	/// Maps shield level to its sprite; 5 or more shows s5, and anything below 2 shows s1.
	/// </summary>
	void shieldSetter(){
		if(shieldVal>=5){
			shield.GetComponent<SpriteRenderer>().sprite=s5;
		}
		else if(shieldVal==4)
        {
			shield.GetComponent<SpriteRenderer>().sprite=s4;
        }
		else if(shieldVal==3)
        {
			shield.GetComponent<SpriteRenderer>().sprite=s3;
        }
		else if(shieldVal==2)
        {
			shield.GetComponent<SpriteRenderer>().sprite=s2;
        }
		else{
			shield.GetComponent<SpriteRenderer>().sprite=s1;
		}
		
	}
	/// <summary>
	/// Called by Invoke after a failed purchase; a second failure within three seconds schedules
	/// another call, and whichever runs first clears the message.
	/// </summary>
	void killMoneyText(){
    lowMoney = false;
  }

}// bulletCount Class
