/*
 * Shows an animated tutorial hint on a UI Image. On Awake it plays a tap animation that flips
 * between two sprites and two heights, then hides itself and tells the GameManager through
 * SetFirstTut. StartSwipper and StartSwipperBackwards stop that animation and slide the hint
 * sideways instead. All the coroutines share the wait counter i and the rate field.
 */
using UnityEngine;
using System.Collections;

public class Tutorial : MonoBehaviour {

	/// <summary>
	/// Only indexes 0 and 1 are read, so at least two sprites must be assigned.
	/// </summary>
	public Sprite[] sprites;
	private bool useOnlyOneFrame;
	private bool hasChanged;
	private bool useSwipeMode;
	private float i;
	/// <summary>
	/// Each wait loop adds deltaTime times rate to i until i reaches 1, so a wait lasts 1/rate
	/// seconds. If a coroutine is stopped during a wait, i keeps its partial value and the next
	/// wait ends sooner.
	/// </summary>
	private float rate = 2;
	
	//set the swipe mode
	public void SetSwipeMode(bool boolean)
	{
		useSwipeMode = boolean;
	}
	
	//call the coroutine that swap between two images 
	void Awake()
	{
		
		// Awake runs once per object, so the tap animation does not start again when the object is
		// re-enabled.
		StartCoroutine("StartSwapper");
	}

	//function that start the swipping forward movement
	public void StartSwipper()
	{
		// Stopping by name only works because Awake started StartSwapper with the same string.
		StopCoroutine("StartSwapper");
		StartCoroutine("CoStartSwipper");
	}
	//function that start the swipping backward movement
	public void StartSwipperBackwards()
	{
		// StartSwapper is stopped here too, as in StartSwipper.
		StopCoroutine("StartSwapper");
		StartCoroutine("CoStartSwipperBackwards");
	}
	//coroutine to create the swipping animation
	IEnumerator CoStartSwipperBackwards()
	{
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[1];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
		// This mirrors CoStartSwipper but slides to x = -60 instead of +60.
		StartCoroutine(MoveObject(gameObject.GetComponent<RectTransform>() ,
		                          new Vector2(0,-25),new Vector2(-60,-25), 0.4f ));
		// The slide runs as its own coroutine, so this one-second wait runs alongside it and
		// outlasts its 0.4 seconds.
		rate = 1;
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;		
		}
		i = 0;
		
	}

	//coroutine to create the swipping animation
	IEnumerator CoStartSwipper()
	{
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[1];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
		StartCoroutine(MoveObject(gameObject.GetComponent<RectTransform>() ,
		                          new Vector2(0,-25),new Vector2(60,-25), 0.4f ));
		rate = 1;
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;		
		}
		i = 0;
		
	}
	
	//coroutine to create the animated tap version 
	IEnumerator StartSwapper()
	{

		GetComponent<UnityEngine.UI.Image>().sprite = sprites[0];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
		// With rate 2 each frame lasts half a second, about 30 frames at 60 fps.
		rate = 2; 
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;		
		}
		i = 0;		
			
			GetComponent<UnityEngine.UI.Image>().sprite = sprites[1];
			gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-25);
			rate = 2; 
			while( i < 1)
			{ 
				i += Time.deltaTime * rate;
				yield return null;		
			}
			i = 0;
			GetComponent<UnityEngine.UI.Image>().sprite = sprites[0];
			gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
			rate = 2;
			while( i < 1)
			{ 
				i += Time.deltaTime * rate;
				yield return null;
			}
			i = 0;
			
			GetComponent<UnityEngine.UI.Image>().sprite = sprites[1];
			gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-25);
			rate = 2; 
			while( i < 1)
			{ 
				i += Time.deltaTime * rate;
				yield return null;		
			}
			i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[0];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
		rate = 2;
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;
		}
		i = 0;
		
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[1];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-25);
		rate = 2; 
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;		
		}
		i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[0];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
		rate = 2;
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;
		}
		i = 0;
		
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[1];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-25);
		rate = 2; 
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;		
		}
		i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[0];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
		rate = 2;
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;
		}
		i = 0;
		
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[1];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-25);
		rate = 2; 
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;		
		}
		i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[0];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
		rate = 2;
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;
		}
		i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[1];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-25);
		rate = 2; 
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;		
		}
		i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[0];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
		rate = 2;
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;
		}
		i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[1];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-25);
		rate = 2; 
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;		
		}
		i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[0];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
		rate = 2;
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;
		}
		i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[1];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-25);
		rate = 2; 
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;		
		}
		i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[0];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
		rate = 2;
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;
		}
		i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[1];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-25);
		rate = 2; 
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;		
		}
		i = 0;
		GetComponent<UnityEngine.UI.Image>().sprite = sprites[0];
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-30);
		rate = 2;
		while( i < 1)
		{ 
			i += Time.deltaTime * rate;
			yield return null;
		}
		i = 0;
		// After 19 half-second steps, about 9.5 seconds, the object hides itself. Deactivating it
		// stops every coroutine still running on it.
		gameObject.SetActive(false);
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetFirstTut();
		
	}

	//function that when called move an entire object from one position to the other in the given time
	IEnumerator MoveObject( RectTransform thisTransform,  Vector2 startPos,  Vector2 endPos, float time) 
	{
		double i = 0.0;
		// For example, time 0.4 gives a rate of 2.5. Vector2.Lerp clamps t at 1, so the last step
		// lands exactly on endPos even when i overshoots.
		double rate = 1.0/time;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			thisTransform.anchoredPosition = Vector2.Lerp(startPos, endPos, (float)i);
			yield return null;
		}
	}
}
