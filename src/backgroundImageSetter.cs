/*
 * Sets the background sprite to match the selected world, but only on the two objects with the
 * background names. Other objects are left as they are.
 */
using UnityEngine;

public class backgroundImageSetter : MonoBehaviour {
	
	public Sprite s1,s2,s3,s4,s5;
	// Use this for initialization
	void Start () {
		if(this.gameObject.name=="startscreen" || this.gameObject.name == "Background_MainScene")
		{
			if(ChoseWorlds.WORLD==1)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = s1;
			}
			else if(ChoseWorlds.WORLD == 2)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = s2;
			}
			else if(ChoseWorlds.WORLD == 3)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = s3;
			}
			else if(ChoseWorlds.WORLD == 4)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = s4;
			}
			else
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = s5;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
