/*
 * Steers an object toward the GameObject named "Defensor". Each frame it turns toward that object
 * at a capped angular speed and moves along its local right axis. Start raises the top movement
 * speed by ChoseWorlds.WORLD and then draws both speeds at random.
 */
using UnityEngine;

public class seeker : MonoBehaviour {
	public float minMovementSpeed=3;
	public float maxMovementSpeed=10;
	
	public float minRotationSpeed;
	public float maxRotationSpeed;
	
	private float rotationSpeed=75;
	private float movementSpeed = 2;
	private Transform target;
	
	private Quaternion qTo;
	
	void Start()
	{
		if(ChoseWorlds.WORLD == 1)
		{
			maxMovementSpeed = 4.0f;
		}
		else if(ChoseWorlds.WORLD == 2)
		{
			maxMovementSpeed = 6.0f;
		}
		else if(ChoseWorlds.WORLD == 3)
		{
			maxMovementSpeed = 7.0f;
		}
		else if(ChoseWorlds.WORLD == 4)
		{
			maxMovementSpeed = 8.0f;
		}
		else if(ChoseWorlds.WORLD == 5)
		{
			maxMovementSpeed = 10.0f;
		}
		
		
		target = GameObject.Find ("Defensor").transform;
		rotationSpeed = Random.Range(minRotationSpeed, maxRotationSpeed);
		movementSpeed = Random.Range(minMovementSpeed, maxMovementSpeed);
	}
	
	
	void Update()
	{
		Vector3 dirToGo = target.position - transform.position;
		// Atan2 gives the angle from the +x axis, so the local right axis used by Translate points
		// at the target.
		float angle = Mathf.Atan2(dirToGo.y,dirToGo.x) * Mathf.Rad2Deg;
		qTo = Quaternion.AngleAxis(angle, Vector3.forward);
		transform.rotation = Quaternion.RotateTowards(transform.rotation, qTo, rotationSpeed*Time.deltaTime);
		
		transform.Translate(Vector3.right*movementSpeed*Time.deltaTime);
	}
}
