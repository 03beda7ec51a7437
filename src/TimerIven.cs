using UnityEngine;
using System.Collections;
//this class turns the text beside the gift countdown on and off
public class TimerIven : MonoBehaviour {

	/// <summary>
	/// Blinks the countdown text on and off in a loop.
	/// </summary>
	private float rate;
	private float i;
	private bool switchOn = true;
	
	//each time the object is shown
	void OnEnable()
	{
		StartCoroutine("StartTheAnime");
	}

	//make the text disappear and appear every time it's called 
	IEnumerator StartTheAnime()
	{
		//depending on a switch we enable and disable the text
		if(switchOn)
		{
			switchOn = false;
			GetComponent<UnityEngine.UI.Text>().enabled = false;
		}
		else
		{
			switchOn = true;
			GetComponent<UnityEngine.UI.Text>().enabled = true;
		}
		// At rate 4/3 each state lasts about 0.75 s, so one full on-off blink takes about 1.5 s.
		rate = 4/3f; 
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;		
		}
		i = 0;
		// The coroutine calls itself to loop; disabling the object stops it and OnEnable starts it
		// again.
		StartCoroutine("StartTheAnime");
	}
}
