using UnityEngine;

/// <summary>
/// One script shared by every world-select button, Next, Exit and a store link object; behaviour
/// branches on the GameObject's name, so renaming an object in the scene changes what it does.
/// </summary>
public class ChoseWorlds : MonoBehaviour {

	public AudioClip click;
	public AudioClip noClick;
	public GameObject one,two,three,four,five,Next,l2,l3,l4,l5;
	private Vector3 initialScale ;
	/// <summary>
	/// Static so the chosen world survives the scene load and is read by Defenser and
	/// backgroundImageSetter; it stays 1 until a world button is clicked.
	/// </summary>
	public static int WORLD = 1;
	private bool showGUI = false;
	public Font font;
	public GameObject addu;

	// Use this for initialization
	void Start () {

		// This object only opens the store link, so it skips the dimming, scale capture and world
		// highlighting below.
		if(this.gameObject.name=="starzzz")
			return;
		//if its not main disable it
		if(this.gameObject.name!="1" && this.gameObject.name!="Next" && this.gameObject.name!="Exit")
			this.renderer.material.color = new Color(0.2f,0.2f,0.2f);
		
		//my initial scale
		initialScale=this.transform.localScale;


		//enable unEnable next button.
		if(this.gameObject.name=="Next")
		{
			//see if the last level of the world is crossed or not
			//check if the last level is finished or not..
			if(PlayerPrefs.GetInt("W1L10S",-1)!=-1)
				l2.SetActive(false);

			// A world counts as finished once its level 10 star key exists at all, since any saved
			// value, even 0, differs from the -1 default.
			if(PlayerPrefs.GetInt("W2L10S",-1)!=-1)
				l3.SetActive(false);
			
			if(PlayerPrefs.GetInt("W3L10S",-1)!=-1)
				l4.SetActive(false);

			if(PlayerPrefs.GetInt("W4L10S",-1)!=-1)
				l5.SetActive(false);

		}
		
		//so basicly if not above 2 gameobjects then just say this is the world..
		else 
		{	
			//so clearly not above 2 objects...
			if(this.gameObject.name=="Exit")
				return;
			// Restores the highlight after a scene reload: only the button whose world is
			// currently stored is lit, and its own reference fields may be left unassigned.
			if(this.gameObject.name!=WORLD.ToString())
				return;
			if(WORLD==1)
			{
				this.renderer.material.color = new Color(1f,1f,1f);
				//disable all other worlds
				two.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				three.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				four.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				five.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			}
			if(WORLD==2)
			{
				this.renderer.material.color = new Color(1f,1f,1f);
				//disable all other worlds
				one.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				three.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				four.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				five.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			}	

			if(WORLD==3)
			{
				this.renderer.material.color = new Color(1f,1f,1f);
				//disable all other worlds
				one.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				two.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				four.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				five.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			}

			if(WORLD==4)
			{
				this.renderer.material.color = new Color(1f,1f,1f);
				//disable all other worlds
				one.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				three.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				two.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				five.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				
			}
			if(WORLD==5)
			{
				this.renderer.material.color = new Color(1f,1f,1f);
				//disable all other worlds
				one.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				three.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				four.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				two.renderer.material.color = new Color(0.2f,0.2f,0.2f);
				
			}
		}
	}
	
	/// <summary>
	/// Buttons shrink while held and OnMouseUp restores initialScale, so Start must run before any
	/// click for the restore to work.
	/// </summary>
	void OnMouseDown()
	{
		if(this.gameObject.name=="starzzz")
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalviDor.NS");

		// Next and Exit choose their own sound below (click or noClick), so the generic click is
		// skipped for them.
		if(this.gameObject.name!="Exit" && this.gameObject.name!="Next")
			audio.PlayOneShot(click);
		Vector3 pressedScale = initialScale;
		if(this.gameObject.name!="Next" && this.gameObject.name!="Exit")
		{

			// World buttons shrink by 0.01 and Next and Exit by 0.1, which suggests different base
			// scales for the two kinds of button.
			pressedScale.x = pressedScale.x -0.01f;
			pressedScale.y = pressedScale.y -0.01f;
		}
		else
		{
			pressedScale.x = pressedScale.x -0.1f;
			pressedScale.y = pressedScale.y -0.1f;
		}
		// The store link captured no scale in Start, so it is not shrunk.
		if(this.gameObject.name!="starzzz")
			this.transform.localScale= pressedScale;

		if(this.gameObject.name=="1" )
		{
			//change Color
			this.renderer.material.color = new Color(1f,1f,1f);
			//disable all other worlds
			two.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			three.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			four.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			five.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			WORLD = 1;
		}
		else if(this.gameObject.name=="2" )
		{
			//change Color
			this.renderer.material.color = new Color(1f,1f,1f);
			//disable all other worlds
			one.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			three.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			four.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			five.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			WORLD = 2;
			
		}
		else if(this.gameObject.name=="3" )
		{
			//change Color
			this.renderer.material.color = new Color(1f,1f,1f);
			//disable all other worlds
			one.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			two.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			four.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			five.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			WORLD = 3;
			
		}
		else if(this.gameObject.name=="4" )
		{
			//change Color
			this.renderer.material.color = new Color(1f,1f,1f);
			//disable all other worlds
			one.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			three.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			two.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			five.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			WORLD = 4;
		}
		else if(this.gameObject.name=="5" )
		{
			//change Color
			this.renderer.material.color = new Color(1f,1f,1f);
			//disable all other worlds
			one.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			three.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			four.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			two.renderer.material.color = new Color(0.2f,0.2f,0.2f);
			WORLD = 5;
		}
		else if(this.gameObject.name=="Next")
		{
			// The world before the chosen one; for world 3 this builds the key "W2L10S".
			int previousWorld = WORLD-1;

			//check if the last level is finished or not..
			if(WORLD == 1 || (WORLD>=2 && PlayerPrefs.GetInt("W"+previousWorld+"L10S",-1)!=-1))
			{
				// Activated before the load starts, so it shows while the level scene loads.
				addu.SetActive(true);

				audio.PlayOneShot(click);
				//jump to Level
				Application.LoadLevel(1);
			}
			else
			{
				audio.PlayOneShot(noClick);
				//just say first complete ur previous one
				Invoke("StopGUI",2f);
				showGUI = true;
			}
		}
		else if(this.gameObject.name=="Exit" )
		{

			audio.PlayOneShot(noClick);
			Application.Quit();
		}

	}


	void OnMouseUp()
	{
		if(this.gameObject.name=="starzzz")
			return;
		this.transform.localScale = initialScale;		
	}

	void OnGUI()
	{
		if(this.gameObject.name=="starzzz")
			return;

		if(!showGUI)
			return;
		// t sweeps 0 to 1 and back once a second, so the warning text cycles from red to green.
		float t = Mathf.PingPong(Time.time, 1);
		GUIStyle gs = new GUIStyle();
		gs.font = font;
		gs.normal.textColor = Color.Lerp(Color.red, Color.green, t);
		// Sized from screen height so the text scales with the device.
		gs.fontSize = Screen.height/15;
		GUI.Label(new Rect(Screen.width/4f,Screen.height/50f,Screen.width/5,Screen.height/12), "Unlock World First !!", gs);
	}
	void StopGUI()
	{
		showGUI = false;
	}
}
