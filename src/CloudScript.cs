/*
 * Recycles a cloud once it falls behind the camera, checking about every quarter second. This is
 * skipped entirely when GameManager flags a lower Android phone.
 */
using UnityEngine;
using System.Collections;

public class CloudScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(!GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().isLowerAndroidPhone)
		StartCoroutine("CheckForReposition");
	}


	IEnumerator CheckForReposition()
	{
		if(this.transform.position.z<Camera.main.transform.position.z)
		{
			this.transform.rotation = Quaternion.Euler(new Vector3(0,90*UnityEngine.Random.Range(0,4),0));
			// The integer Range(0,4) gives a random multiple of 90 degrees. X is a whole number
			// from 0 to 4, and Z is placed 18 to 20 units ahead of the camera.
			this.transform.position = new Vector3(UnityEngine.Random.Range(0,5),13.5f,UnityEngine.Random.Range(Camera.main.transform.position.z+18,Camera.main.transform.position.z+20));
		}

		double i= 0.0;
		double rate = 4f;
		while(i<1.0)
		{         

			i+= Time.deltaTime * rate;

			yield return null;
		}

	StartCoroutine("CheckForReposition");
	}
}
