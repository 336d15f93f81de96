/*
 * Spawns a level's enemies from the world and level numbers selected elsewhere. Start always
 * begins a parachute stream. Levels 5 and 10 add wasps, and level 10 spawns only wasps and records
 * waspCount. Otherwise Start sets the enemy total and starts one FlyMaker coroutine for each enemy
 * type that total allows. Every FlyMaker loop draws on the shared enemyToMake budget, so the mix
 * of types varies, but no more than enemyCount enemies are created. Parachutes stop once the
 * player is dead or all enemies or wasps are killed.
 */
using UnityEngine;
using System.Collections;

public class icemaker : MonoBehaviour {
	public GameObject soldier;
	public GameObject jet;
	public GameObject fast_jet;
	public GameObject helicopter;
	public GameObject jeep;
	public GameObject tank;
	public GameObject wasp;
	public GameObject parachut;
	/// <summary>
	/// Assigned only on level 10 here. FlyMaker compares it with Defenser.waspKilled to stop
	/// parachutes.
	/// </summary>
	public static int waspCount;
	/// <summary>
	/// The budget of enemies still to create, shared by all FlyMaker loops.
	/// </summary>
	private int enemyToMake;
	/// <summary>
	/// The level's enemy total. It is compared with Defenser.enemyDead to tell when the level is
	/// cleared.
	/// </summary>
	public static int enemyCount = 0;
	public Vector2 spawnValues;
void Start () {		
		// The first parachute comes after 10 seconds; later ones use their own 25 to 39 second
		// wait below.
		StartCoroutine (FlyMaker (parachut, 10, 2));
		if (ChoseWorlds.WORLD == 1) {
			// Level 5 adds wasps and then continues to the normal enemies. Only level 10 returns
			// early.
			if ((ChooseLevel.LEVEL == 5) || (ChooseLevel.LEVEL == 10)) {
				Instantiate (wasp, transform.position, transform.rotation);
				if (ChooseLevel.LEVEL == 10) {
					waspCount = 1;
					return;
				}
			}
		}
		if (ChoseWorlds.WORLD == 2) {
			if ((ChooseLevel.LEVEL == 5) || (ChooseLevel.LEVEL == 10)) {
				Instantiate (wasp, transform.position, transform.rotation);
				Instantiate (wasp, transform.position, transform.rotation);
				if (ChooseLevel.LEVEL == 10) {
					waspCount = 2;
					return;
				}
			}
		}
		if (ChoseWorlds.WORLD == 3) {
			if ((ChooseLevel.LEVEL == 5) || (ChooseLevel.LEVEL == 10)) {
				Instantiate (wasp, transform.position, transform.rotation);
				Instantiate (wasp, transform.position, transform.rotation);
				if (ChooseLevel.LEVEL == 10) {
					waspCount = 2;
					return;
				}
			}
		}
		if (ChoseWorlds.WORLD == 4) {
			if ((ChooseLevel.LEVEL == 5) || (ChooseLevel.LEVEL == 10)) {
				Instantiate (wasp, transform.position, transform.rotation);
				Instantiate (wasp, transform.position, transform.rotation);
				Instantiate (wasp, transform.position, transform.rotation);
				if (ChooseLevel.LEVEL == 10) {
					waspCount = 3;
					return;
				}
			}
		}		
		if (ChoseWorlds.WORLD == 5) {
			if ((ChooseLevel.LEVEL == 5) || (ChooseLevel.LEVEL == 10)) {
				Instantiate (wasp, transform.position, transform.rotation);
				Instantiate (wasp, transform.position, transform.rotation);
				Instantiate (wasp, transform.position, transform.rotation);
				Instantiate (wasp, transform.position, transform.rotation);
				Instantiate (wasp, transform.position, transform.rotation);
				if (ChooseLevel.LEVEL == 10) {
					waspCount = 5;
					return;
				}
			}
		}
		// For example, world 2 level 3 gives 60. That starts soldiers, helicopters (at least 20),
		// jets (at least 30), fast jets (at least 60) and jeeps (world above 1 and over 30). Tanks
		// need more than 60, so none appear.
		enemyCount = 10*ChooseLevel.LEVEL*ChoseWorlds.WORLD;
		enemyToMake = enemyCount;
			StartCoroutine (FlyMaker (soldier, 3, 1));
			if (enemyCount >= 20) {
				StartCoroutine (FlyMaker (helicopter, 5, 10));
			}
			if (enemyCount >= 30) {
				StartCoroutine (FlyMaker (jet, 10, 10));
			}
			if (enemyCount >= 60) {
				StartCoroutine (FlyMaker (fast_jet, 7, 10));
			}		
		if ((ChoseWorlds.WORLD > 1) && (enemyCount > 30)) {
			StartCoroutine (FlyMaker (jeep, 15, 10));
		}
		if ((ChoseWorlds.WORLD > 1) && (enemyCount > 60)) {
			StartCoroutine (FlyMaker (tank, 20, 10));
		}
	}
	IEnumerator FlyMaker(GameObject Fly, float startWait, float Wait) {
		// After the start delay the loop runs until the object is gone. It only stops
		// instantiating once the budget reaches 0.
		yield return new WaitForSeconds(startWait);
		while (true) {
			Vector3 spawnPosition;
			float X= 0;
			float Y= 0;
			float Z= 0;
			// Each type gets a fixed height and depth; soldiers, tanks and jeeps spawn low, near
			// ground height.
			if (Fly == soldier) {
				Y = -4.3f;
				Z = +4;
			}else if (Fly == jet) {
				// Random.Range with integer arguments excludes the maximum, so Y is a whole number
				// from 0 to 3.
				Y = Random.Range(0,4);
				Z = +1;	
			} else if (Fly == fast_jet) {
				Y = 4;
				Z = +1;	
			} else if (Fly == helicopter) {					
				Y = Random.Range(0,4);
				Z = +1;	
			}else if (Fly == tank) {
				Y = -4;
				Z = 6;	
			}else if (Fly == jeep) {
				Y = -4;
				Z = 7;	
			}else if (Fly == parachut) {
				Y = 3.5f;
				Z = 5;	
			}				
			Quaternion spawnRotation = Quaternion.identity;
			// Integer range gives -10 to 9. Only 1 to 9 choose the right edge, so about 9 spawns
			// in 20 come from the right and 11 from the left.
			X=Random.Range(-10,10);
			if (X>0) {
				X = 10;
			} else {
				X = -10;
			}						
			// Fast jets and parachutes always enter from the right.
			if (Fly == fast_jet) {
				X = 10f;
			}
			if (Fly == parachut) {
				X = 10f;
			}
			spawnPosition = new Vector3 (X, Y,Z);
			if (Fly == parachut) {										
				
				// Parachutes do not use the enemy budget and are skipped once the player is dead
				// or the level's kill target is met.
				if ((Defenser.DEAD==true) || ((Defenser.enemyDead == enemyCount) && (enemyCount >0)) || ((Defenser.waspKilled == waspCount) && (waspCount >0))){					
				} else {
					Instantiate (Fly, spawnPosition, spawnRotation);
				}
			}	else if ((Defenser.DEAD==false) && (enemyToMake > 0)) {
				// The budget goes down only when a spawn actually happens.
				Instantiate (Fly, spawnPosition, spawnRotation);
				enemyToMake--;
			}
			if (Fly == parachut) {			
				// Integer range gives a wait of 25 to 39 seconds.
				yield return new WaitForSeconds(Random.Range(25,40));
			} else if (Fly == tank) {
				if (ChoseWorlds.WORLD == 1) {
					yield return new WaitForSeconds(Random.Range(10,15));
				}else if (ChoseWorlds.WORLD == 2) {
					yield return new WaitForSeconds(Random.Range(10,11));
				}else if (ChoseWorlds.WORLD == 3) {
					yield return new WaitForSeconds(Random.Range(7,10));
				}else if (ChoseWorlds.WORLD == 4) {
					yield return new WaitForSeconds(Random.Range(6,10));
				}else if (ChoseWorlds.WORLD == 5) {
					yield return new WaitForSeconds(Random.Range(5,10));
				}
			} else if (Fly == soldier) {
				if (ChoseWorlds.WORLD == 1) {
					yield return new WaitForSeconds(Random.Range(3,6));
				}else if (ChoseWorlds.WORLD == 2) {
					yield return new WaitForSeconds(Random.Range(4,6));
				}else if (ChoseWorlds.WORLD == 3) {
					yield return new WaitForSeconds(Random.Range(4,10));
				}else if (ChoseWorlds.WORLD == 4) {
					yield return new WaitForSeconds(Random.Range(4,10));
				}else if (ChoseWorlds.WORLD == 5) {
					yield return new WaitForSeconds(Random.Range(5,10));
				}
			} else if (Fly == helicopter) {
				if (ChoseWorlds.WORLD == 1) {
					yield return new WaitForSeconds(Random.Range(7,15));
				}else if (ChoseWorlds.WORLD == 2) {
					yield return new WaitForSeconds(Random.Range(6,15));
				}else if (ChoseWorlds.WORLD == 3) {
					yield return new WaitForSeconds(Random.Range(5,15));
				}else if (ChoseWorlds.WORLD == 4) {
					yield return new WaitForSeconds(Random.Range(5,10));
				}else if (ChoseWorlds.WORLD == 5) {
					yield return new WaitForSeconds(Random.Range(5,10));
				}
			} else if (Fly == jet) {
				if (ChoseWorlds.WORLD == 1) {
					yield return new WaitForSeconds(Random.Range(8,15));
				}else if (ChoseWorlds.WORLD == 2) {
					yield return new WaitForSeconds(Random.Range(7,15));
				}else if (ChoseWorlds.WORLD == 3) {
					yield return new WaitForSeconds(Random.Range(6,15));
				}else if (ChoseWorlds.WORLD == 4) {
					yield return new WaitForSeconds(Random.Range(5,10));
				}else if (ChoseWorlds.WORLD == 5) {
					yield return new WaitForSeconds(Random.Range(4,10));
				}
			} else {	
				if (ChoseWorlds.WORLD == 1) {
					yield return new WaitForSeconds(Random.Range(8,10));
				}else if (ChoseWorlds.WORLD == 2) {
					yield return new WaitForSeconds(Random.Range(7,10));
				}else if (ChoseWorlds.WORLD == 3) {
					yield return new WaitForSeconds(Random.Range(6,10));
				}else if (ChoseWorlds.WORLD == 4) {
					yield return new WaitForSeconds(Random.Range(5,10));
				}else if (ChoseWorlds.WORLD == 5) {
					yield return new WaitForSeconds(Random.Range(4,10));
				}				
			}
		}
	}
}
