/*
 * Handles a laser's trigger hits. When it touches an obstacle or the car, it clears the TieFighter
 * flag for its number, plays the particle effect near the hit and moves the laser away.
 */
using UnityEngine;

///this class make tie fighter's laser disappear if it hit the ground, platform or the car
public class laserTieFighter : MonoBehaviour {
	
	public ParticleSystem particle;
	public int number;
	//what happen when it collides with platforms, rails and the car
	void OnTriggerEnter (Collider other)
	{
	// The tags checked here and below are all different, so at most one of the two blocks runs per
	// hit.
	if(other.tag == "obstacle")
		{
			// Clearing the flag ends the TieFighter's move loop for this laser, so it stops
			// setting the laser's position every frame.
			if(number == 1)
			{
				GameObject.FindGameObjectWithTag("tie").GetComponent<TieFighter>().canFly1 = false;
			}
			if(number == 2)
			{
				GameObject.FindGameObjectWithTag("tie").GetComponent<TieFighter>().canFly2 = false;
			}
			if(number == 3)
			{
				GameObject.FindGameObjectWithTag("tie").GetComponent<TieFighter>().canFly3 = false;
			}
			particle.transform.localPosition = other.transform.position;
			particle.Play();
			gameObject.rigidbody.position = transform.TransformDirection(new Vector3(75, 1,0)); 
		}
		if(other.tag == "frontalCollider" || other.tag == "sideCollider" || other.tag == "obstacle2")
		{
			if(number == 1)
			{
				GameObject.FindGameObjectWithTag("tie").GetComponent<TieFighter>().canFly1 = false;
			}
			if(number == 2)
			{
				GameObject.FindGameObjectWithTag("tie").GetComponent<TieFighter>().canFly2 = false;
			}
			if(number == 3)
			{
				GameObject.FindGameObjectWithTag("tie").GetComponent<TieFighter>().canFly3 = false;
			}
			// Against the car, the effect goes 2 units back on z from the collider's position.
			particle.transform.localPosition = new Vector3(other.transform.position.x,other.transform.position.y,other.transform.position.z-2);
			particle.Play();
			gameObject.rigidbody.position = transform.TransformDirection(new Vector3(75, 1,0)); 
		}
	}
}
