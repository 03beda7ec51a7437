using UnityEngine;
//this class makes the Jumper car jump when the screen is tapped
public class Tap : MonoBehaviour {
	
	/// <summary>
	/// Moves a CharacterController up when the screen is tapped and pulls it down with gravity
	/// every frame.
	/// </summary>
	public float speed;
	public float jumpSpeed;
	public float gravity;
	private bool canJump;
	private CharacterController controller;
	private Vector3 moveDirection =  Vector3.zero;

	//Subscribe to the event
	void OnEnable()
	{
		controller = GetComponent<CharacterController>();
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}

	void OnDisable()
	{
		UnsubscribeEvent();
	}
	
	void OnDestroy()
	{
		UnsubscribeEvent();
	}
	//Unsubscribe from the event
	void UnsubscribeEvent()
	{
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}
	
	//event trigger by one finger single tap
	void On_SimpleTap( Gesture gesture)
	{	
		// Only sets a flag; the jump is applied in Update on a frame when the controller is
		// grounded, so taps made in the air are kept until landing.
		canJump = true;
	}


	//Update function to make jumper car jump
	void Update ()
	{
		if(controller.isGrounded)
		{
			// Resetting on the ground removes the fall speed built up, so gravity starts again
			// from zero after each landing.
			moveDirection = new Vector3(0, 0, 0);
			if(canJump == true)
			{
				canJump = false;
				 moveDirection.y = jumpSpeed;
			 }
		}
		// Gravity is applied on grounded frames too, which keeps the controller pressed down so
		// isGrounded stays true.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}
}
