/*
 * Cycles the particle start colour around the hue wheel for as long as the coroutine runs. The six
 * legs go red to yellow, green, cyan, blue, magenta and back to red. At rate 2, each leg takes
 * about half a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Char5Smoke : MonoBehaviour {


	private float i;
	private float rate = 2.0f;

	void OnEnable()
	{
		
	StartCoroutine("CycleColors");
	}

	IEnumerator CycleColors()
	{


		// The first leg has no reset before it, so after a restart it begins from wherever the
		// last leg left i, which can be slightly below 0.
		while(i<1.0f)
		{
			i+= Time.deltaTime * rate;


			particleSystem.startColor = new Color(1,i,0);


			yield return null;
		}


		// Snaps i to the leg's exact endpoint after the overshoot of the last frame.
		i = 1.0f;

		while(i>0.0f)
		{
			i-= Time.deltaTime * rate;

			particleSystem.startColor = new Color(i,1,0);


			yield return null;
		}
		i = 0.0f;

		while(i<1.0f)
		{
			i+= Time.deltaTime * rate;
			particleSystem.startColor = new Color(0,1,i);


			yield return null;
		}


		i = 1.0f;
		
		while(i>0.0f)
		{
			i-= Time.deltaTime * rate;
			


			particleSystem.startColor = new Color(0,i,1);
			yield return null;
		}
		i = 0.0f;

		while(i<1.0f)
		{
			i+= Time.deltaTime * rate;
			

			particleSystem.startColor = new Color(i,0,1);
			yield return null;
		}


		i = 1.0f;
		
		while(i>0.0f)
		{
			i-= Time.deltaTime * rate;
			

			particleSystem.startColor = new Color(1,0,i);
			yield return null;
		}

		StartCoroutine("CycleColors");
	}
}
