/*
 * Turns on the one shield that matches bulletCount.shieldVal when the object starts. For a value
 * outside 1 to 5 no shield is activated, and none is ever switched off here.
 */
using UnityEngine;

public class shieldSelector : MonoBehaviour {

	public GameObject Shield1;
	public GameObject Shield2;
	public GameObject Shield3;
	public GameObject Shield4;
	public GameObject Shield5;
	
	void Start () {
		if(bulletCount.shieldVal == 1)
		{
			Shield1.SetActive(true);
		}
		else if(bulletCount.shieldVal == 2)
		{
			Shield2.SetActive(true);
		}
		else if(bulletCount.shieldVal == 3)
		{
			Shield3.SetActive(true);
		}
		else if(bulletCount.shieldVal == 4)
		{
			Shield4.SetActive(true);
		}
		else if(bulletCount.shieldVal == 5)
		{
			Shield5.SetActive(true);
		}
	}
}
