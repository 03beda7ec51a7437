using UnityEngine;
using System.Collections;
//this is the Tie fighter class. It shoots lasers against the car 
public class TieFighter : MonoBehaviour {

	/// <summary>
	/// Lasers fire in three pairs; pair one uses canFly1, pair two canFly2, pair three canFly3, and
	/// a laser hit clears its pair's flag.
	/// </summary>
	public GameObject laser1;
	public GameObject laser2;
	public GameObject laser3;
	public GameObject laser4;
	public GameObject laser5;
	public GameObject laser6;
	public bool canFly1;
	public bool canFly2;
	public bool canFly3;
	private float rate;
	private float i;
	
	//Start shooting when enabled
	void OnEnable ()
	{
		
		// The coroutine restarts itself, so it runs as a loop until OnDisable stops it by name.
		StartCoroutine("StartShooting");
	}


	//Stop shooting when disabled
	void OnDisable()
	{
		
		StopCoroutine("StartShooting");
		// A wait between pairs may have been cut off, so the next volley's waits start from 0.
		i = 0;
	}
	
	//this coroutine waits a random time, fires three pairs of lasers, then starts itself again
	IEnumerator StartShooting()
	{
		//random time the tie fighter shoot for the first time
		int randomSeconds = Random.Range(7,12);
		yield return new WaitForSeconds(randomSeconds);
		//check if the player hasn't lost the life yet or if the game is over.
		if(GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().currentCharacter.GetComponent<PlayerController>().playerSpeed != 0)
		{
			canFly1 = true;
			canFly2 = true;
			canFly3 = true;
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetTieFighterSound().Play();
			//start shooting laser in different times to make the shooting more scattered
			StartCoroutine(MoveLaser1 ( laser1,
			                               new Vector3(transform.position.x - 0.14f,transform.position.y,transform.position.z+0.5f),
			                               new Vector3(transform.position.x - 0.14f,transform.position.y,transform.position.z+50),3.5f));
			StartCoroutine(MoveLaser1 ( laser2,
			                               new Vector3(transform.position.x + 0.14f,transform.position.y,transform.position.z+0.5f),
			                               new Vector3(transform.position.x + 0.14f,transform.position.y,transform.position.z+50),3.5f));
			rate = 2.5f;
			// i is a field that is reset to 0 after each wait; at rate 2.5 each wait lasts about
			// 0.4 s between pairs.
			while( i < 1)
			{ 
				i += Time.deltaTime * rate;
				yield return null;
				
			}
			i = 0;
			StartCoroutine(MoveLaser2 ( laser3,
			                                new Vector3(transform.position.x - 0.14f,transform.position.y,transform.position.z+0.5f),
			                                new Vector3(transform.position.x - 0.14f,transform.position.y,transform.position.z+50),3.5f));
			StartCoroutine(MoveLaser2 ( laser4,
			                                new Vector3(transform.position.x + 0.14f,transform.position.y,transform.position.z+0.5f),
			                                new Vector3(transform.position.x + 0.14f,transform.position.y,transform.position.z+50),3.5f));
			rate = 2.5f;
			while( i < 1)
			{ 
				i += Time.deltaTime * rate;
				yield return null;
				
			}
			i = 0;
			StartCoroutine(MoveLaser3 ( laser5,
			                                new Vector3(transform.position.x - 0.14f,transform.position.y,transform.position.z+0.5f),
			                                new Vector3(transform.position.x - 0.14f,transform.position.y,transform.position.z+50),3.5f));
			StartCoroutine(MoveLaser3 ( laser6,
			                                new Vector3(transform.position.x + 0.14f,transform.position.y,transform.position.z+0.5f),
			                                new Vector3(transform.position.x + 0.14f,transform.position.y,transform.position.z+50),3.5f));

		}
		// Each volley is followed by a one-second pause, so the next random wait begins about 1.8
		// s after the volley starts.
		yield return new WaitForSeconds(1);
		StartCoroutine("StartShooting");
	}

	//move the laser to the car from the tie fighter 
	IEnumerator MoveLaser1( GameObject thisObject,  Vector3 startPos,  Vector3 endPos, float time) 
	{ 
		double i = 0.0;
		// Progress goes from 0 to 1 over the given time; with 3.5 s the laser covers its 49.5-unit
		// path at about 14 units per second.
		double rate = 1.0/time;
		// The loop ends early when a laser of this pair hits something and clears canFly1.
		while (i < 1f && canFly1)
		{
			i += Time.deltaTime * rate;
			// The local offsets are only turned into world space by rotation, not moved by
			// position, so the path stays correct only while this object sits at a matching spot.
			thisObject.rigidbody.position = transform.TransformDirection(Vector3.Lerp(startPos, endPos, (float)i));
			yield return null;
		}
		// The laser is parked at a fixed point off to the side so it can be used again in the next
		// volley.
		thisObject.rigidbody.position = transform.TransformDirection(new Vector3(-45, 1,0));   
	}
	//move the laser to the car from the tie fighter 
	IEnumerator MoveLaser2( GameObject thisObject,  Vector3 startPos,  Vector3 endPos, float time) 
	{ 
		double i = 0.0;
		double rate = 1.0/time;
		while (i < 1f && canFly2)
		{
			i += Time.deltaTime * rate;
			thisObject.rigidbody.position = transform.TransformDirection(Vector3.Lerp(startPos, endPos, (float)i));
			yield return null;	
		}
		thisObject.rigidbody.position = transform.TransformDirection(new Vector3(-45, 1,0));   
	}
	//move the laser to the car from the tie fighter 
	IEnumerator MoveLaser3( GameObject thisObject,  Vector3 startPos,  Vector3 endPos, float time) 
	{ 
		double i = 0.0;
		double rate = 1.0/time;
		while (i < 1f && canFly3)
		{
			i += Time.deltaTime * rate;
			thisObject.rigidbody.position = transform.TransformDirection(Vector3.Lerp(startPos, endPos, (float)i));
			yield return null;	
		}
		thisObject.rigidbody.position = transform.TransformDirection(new Vector3(-45, 1,0));   
	}
}
