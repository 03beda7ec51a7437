/*
 * Fires a tank shell from the current character. A self-restarting coroutine waits a random time,
 * then shoots only when character 20 is in use and moving. Each shot plays a sound and muzzle
 * effect and moves the bullet 50 units forward over 4 seconds. The canFly flag is shared by the
 * hit handler and the movement loop: a collision clears it, which stops the flight early, and
 * afterwards the bullet is parked off to the side.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class BulletScript : MonoBehaviour {



		/// <summary>
		/// Taken in Awake from the GameManager on the object tagged manager, so that object must
		/// exist before this bullet wakes.
		/// </summary>
		private GameObject bulletEffect;

		public GameObject bulletImpactEffect;

		private bool canFly = true;


		void Awake() {
		
			bulletEffect = GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().bulletEffect;
		}

		void OnEnable()
		{

			StartCoroutine("ShootFromTank");
		}
		void OnDisable()
		{

			StopCoroutine("ShootFromTank");
		}

		IEnumerator ShootFromTank()
		{

		// The integer overload of Random.Range excludes its upper bound, so the wait is a whole
		// number from 6 to 14 seconds.
		int randomSeconds = UnityEngine.Random.Range(6,15);
		yield return new WaitForSeconds(randomSeconds);


		if(GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetCurrentCharacterInUseNumber()==20)
		{
				if(GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().currentCharacter.GetComponent<PlayerController>().playerSpeed!=0.0f)
				{
					StartCoroutine("ShootTankBullet");
				}
		}

		yield return new WaitForSeconds(1);
		// Shots are therefore spaced by the random wait plus this extra second, for example 7 + 1
		// = 8 seconds.
		StartCoroutine("ShootFromTank");



	}

		void OnTriggerEnter(Collider other) {

		if(other.tag=="obstacle")
		{
				// Clearing canFly ends the MoveBullet loop, which then parks the bullet.
				canFly = false;

				bulletImpactEffect.transform.localPosition = other.transform.position;
				bulletImpactEffect.GetComponent<ParticleSystem>().Play();

				// Moves the struck obstacle to the point (75,1,0), turned by this bullet's
				// rotation.
				other.rigidbody.position = this.transform.TransformDirection(new Vector3(75,1,0));
		}

		if(other.tag=="frontalCollider" || other.tag == "sideCollider" || other.tag=="obstacle2")
		{
			canFly = false;


			bulletImpactEffect.transform.localPosition =new Vector3 (other.transform.position.x,other.transform.position.y,other.transform.position.z-2.0f);
			bulletImpactEffect.GetComponent<ParticleSystem>().Play();
		}
	
		}

		public IEnumerator ShootTankBullet()
		{

		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetTankShotSound().Play();
			canFly = true;
			bulletEffect.GetComponent<ParticleSystem>().Play();

			this.transform.localPosition = GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().currentCharacter.transform.localPosition;

			// The target is 50 units further along local Z than the character's position.
			Vector3 newTarget = new Vector3(this.transform.localPosition.x,this.transform.localPosition.y,this.transform.localPosition.z+50.0f);
			StartCoroutine(MoveBullet(gameObject,this.transform.localPosition,newTarget,4.0f));

			yield return null;
			

		}
			
		

	IEnumerator MoveBullet(GameObject thisObject, Vector3 startPos, Vector3 endPos, float time)
	{
			double i= 0.0;
			// Since i grows by deltaTime/time, with time 4 it reaches 1 after about 4 seconds of
			// frames, at which point the bullet has arrived at endPos.
			double rate = 1.0/time;
			while(i<1.0 && canFly)
			{         

				i+= Time.deltaTime * rate;
				// TransformDirection applies only this transform's rotation, not its position, to
				// the interpolated point.
				thisObject.rigidbody.position = this.transform.TransformDirection(Vector3.Lerp(startPos, endPos, (float)i));


				yield return null;
			}




			// Runs when the bullet reaches its target or canFly is cleared, and parks it at
			// (-100,1,0) after the same rotation.
			this.rigidbody.position =  this.transform.TransformDirection(new Vector3(-100,1,0));
	}
	

}
