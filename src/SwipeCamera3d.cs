using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the shop camera two units sideways per accepted swipe while GameManager steps the shop
/// character in the matching direction.
/// </summary>
public class SwipeCamera3d : MonoBehaviour 
{
	//canShop is true when the shop is enabled
	private bool canShop;
	private bool alreadyInitialized;
	/// <summary>
	/// Cleared while a move coroutine runs so a second swipe cannot start an overlapping slide and
	/// leave the camera off its two-unit grid.
	/// </summary>
	private bool canMove = true;
	
	//this function enables the Shop
	public void EnableShop(bool trueOrFalse)
	{
		canShop = trueOrFalse;
	}

	//Subscribe to the events
	void OnEnable()
	{
		// The handlers are removed only at destroy, so this guard keeps a disable and re-enable
		// from adding them a second time and doubling every swipe.
		if(!alreadyInitialized)
		{
			alreadyInitialized = true;
			EasyTouch.On_SwipeStart += On_SwipeStart;
			EasyTouch.On_Swipe      += On_Swipe;
			EasyTouch.On_SwipeEnd   += On_SwipeEnd;
		}
	}

	//Unsubscribe from the events
	void OnDestroy()
	{
		EasyTouch.On_SwipeStart -= On_SwipeStart;
		EasyTouch.On_Swipe      -= On_Swipe;
		EasyTouch.On_SwipeEnd   -= On_SwipeEnd;
	}
	
	//event fired at the beginning of the swipe
	void On_SwipeStart( Gesture gesture)
	{
		if( !gesture.isHoverReservedArea)
		{	
			Vector3 worldPoint = gesture.GetTouchToWordlPoint(0f, false);
		}
	}

	//event fired during the swipe
	void On_Swipe( Gesture gesture)
	{
	}

	//event fired at the end of the swipe
	void On_SwipeEnd( Gesture gesture)
	{
		//check if the shop is enabled
		if(canShop == true)
		{
			//calculate the swipe angle
			float angle =  gesture.GetSwipeOrDragAngle();
			//check the swipe angle to figure out the direction of the swipe and act accordingly
			if((angle < (-110) && angle >=(-180)) || (angle > 110 && angle <= 180))
			{
				//check if the camera can move
				if(canMove == true)
				{
					//check that the shop is not already at its last character
					if(GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetCharacterNumberShop() != 30)
					{
						// The character index changes before the camera starts to slide, so index
						// and camera position only agree again once the coroutine ends.
						GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetNextCharacter();
						StartCoroutine("MoveToRight");
					}
				}
			}
			
			// Angles between 80 and 110 in either sign match neither branch, so mostly vertical
			// swipes do nothing.
			if((angle <= (0) && angle >(-80)) || (angle > 0 && angle < 80))
			{
				if(canMove == true)
				{
					if(GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetCharacterNumberShop() != (-1))
					{
						GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetPreviousCharacter();
						StartCoroutine("MoveToLeft");
					}
				}
			}
		}
	}

	//Move camera left
	IEnumerator MoveToLeft()
	{
		canMove = false;

		float i = this.gameObject.transform.position.x; 
		
		// The target is fixed from the starting x, so every step lands exactly two units away
		// whatever the frame rate.
		float limitX = this.gameObject.transform.position.x -2f; 
		
		// At 10 units per second a two-unit move takes about 0.2 s.
		float rate = 10;
		
		while( i >= limitX )

		{	
			i -= Time.deltaTime *rate;
			this.gameObject.transform.position = new Vector3(i,
			                                                 this.gameObject.transform.position.y,
			                                                 this.gameObject.transform.position.z );
			yield return null;	
		}
		// The loop overshoots by up to one frame's step, so the position is snapped back onto
		// limitX.
		this.gameObject.transform.position = new Vector3(limitX,
		                                                 this.gameObject.transform.position.y,
		                                                 this.gameObject.transform.position.z );
		
		canMove = true;

	}
	
	//Move camera right
	IEnumerator MoveToRight()
	{
		canMove = false;

		float i = this.gameObject.transform.position.x; 
		
		float limitX = this.gameObject.transform.position.x + 2f; 
		
		float rate = 10;
		
		while( i <= limitX )
		{	
			i += Time.deltaTime *rate;
			this.gameObject.transform.position = new Vector3(i,
			                                                 this.gameObject.transform.position.y,
			                                                 this.gameObject.transform.position.z );
			yield return null;	
		}
		this.gameObject.transform.position = new Vector3(limitX,
		                                                 this.gameObject.transform.position.y,
		                                                 this.gameObject.transform.position.z );
		canMove = true;
	}
}
