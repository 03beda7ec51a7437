/*
 * Spins this UI element 30 degrees about Z once every 0.15 seconds or so, for as long as it stays
 * enabled.
 */
using UnityEngine;
using System.Collections;

public class AnimeSpriteGUI : MonoBehaviour {

	private Quaternion deltaRotation;

	private int counter;

	void OnEnable()
	{

		deltaRotation = Quaternion.Euler(new Vector3(0,0,30));
	
		StartCoroutine("AnimateMe");
	}
	void OnDisable()
	{
		
		StopCoroutine("AnimateMe");
	}

	IEnumerator AnimateMe ()
	{
		GetComponent<RectTransform>().rotation *= deltaRotation;

		double i= 0.0;
		float rate = 1.0f/0.15f;
		while(i<1.0)
		{         

			i+= Time.deltaTime * rate;

			yield return null;
		}

		// The coroutine is restarted by name so that the StopCoroutine call in OnDisable can end
		// the loop.
		StartCoroutine("AnimateMe");

	}
}
