using UnityEngine;

//this class runs the vehicle along the rails: forward motion, three lanes, jumps, pickups and the loss
public class PlayerController : MonoBehaviour {

	/// <summary>
	/// 0 until SetGameRunning and again after a loss. runSpeed is set in the scene; the map is laid
	/// 10 rows a second, so it stays at 10 units a second or less.
	/// </summary>
	public float playerSpeed;
	public float runSpeed = 8f;
	public float laneSpeed = 10f;
	public float jumpSpeed = 10f;
	public float gravity = 25f;
	// How far the main camera stays behind the vehicle along z: the start view that GameManager
	// sets, z -7, for a vehicle starting at z 6. Only z follows, so lane changes and jumps turn
	// the camera (FollowCurrentChar) without moving it.
	public float cameraBehind = 13f;

	// Lanes 0, 1 and 2 sit at x -1.2, 0 and 1.2, as in GameManager's map.
	private float[] lanes = new float[] {-1.2f, 0f, 1.2f};
	private int lane = 1;
	private float groundY;
	private float verticalSpeed;
	private bool grounded = true;
	private bool hasLost;

	void Awake()
	{
		groundY = transform.position.y;
	}

	//Subscribe to the events
	void OnEnable()
	{
		EasyTouch.On_SimpleTap += On_SimpleTap;
		EasyTouch.On_SwipeEnd += On_SwipeEnd;
	}

	//Unsubscribe from the events
	void OnDisable()
	{
		EasyTouch.On_SimpleTap -= On_SimpleTap;
		EasyTouch.On_SwipeEnd -= On_SwipeEnd;
	}

	GameManager Manager()
	{
		return GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>();
	}

	public void SetGameRunning()
	{
		playerSpeed = runSpeed;
		lane = 1;
		transform.position = new Vector3(transform.position.x, groundY, transform.position.z);
		verticalSpeed = 0f;
		grounded = true;
		hasLost = false;
	}

	void Update()
	{
		if(playerSpeed == 0f) return;
		Vector3 position = transform.position;
		position.z += playerSpeed * Time.deltaTime;
		position.x = Mathf.MoveTowards(position.x, lanes[lane], laneSpeed * Time.deltaTime);
		if(!grounded)
		{
			verticalSpeed -= gravity * Time.deltaTime;
			position.y += verticalSpeed * Time.deltaTime;
			if(position.y <= groundY)
			{
				position.y = groundY;
				grounded = true;
			}
		}
		transform.position = position;
		Transform view = Camera.main.transform;
		view.position = new Vector3(view.position.x, view.position.y, position.z - cameraBehind);
	}

	//a swipe read as SwipeCamera3d reads it: beyond 110 degrees is left, within 80 degrees of 0 is right
	void On_SwipeEnd(Gesture gesture)
	{
		if(playerSpeed == 0f) return;
		float angle = gesture.GetSwipeOrDragAngle();
		if((angle > 110 || angle < -110) && lane > 0)
		{
			ChangeLane(lane - 1);
		}
		if(angle > -80 && angle < 80 && lane < 2)
		{
			ChangeLane(lane + 1);
		}
	}

	void ChangeLane(int newLane)
	{
		float offset = lanes[newLane] - lanes[lane];
		lane = newLane;
		// The teleporter (vehicle 21) does not slide: it vanishes and appears in the new lane.
		if(Manager().GetCurrentCharacterInUseNumber() == 21)
		{
			Manager().SetPreChar21EffectTeletransport2(offset);
			Manager().GetTeleportSound().Play();
			transform.position = new Vector3(lanes[lane], transform.position.y, transform.position.z);
			Manager().SetChar21EffectTeletransport();
		}
	}

	void On_SimpleTap(Gesture gesture)
	{
		if(playerSpeed == 0f || !grounded) return;
		grounded = false;
		verticalSpeed = jumpSpeed;
		Manager().GetJumpSound().Play();
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "coin")
		{
			Manager().PickUpCoin();
			Manager().DoStuffFromCoinCollider(other.gameObject);
		}
		if(other.tag == "animal")
		{
			Manager().SetAnimalEffect(other.transform.position);
		}
		if(other.tag == "obstacle" || other.tag == "obstacle2")
		{
			PlayerLoseFrontCollision();
		}
	}

	/// <summary>
	/// Stops the run once, then shows one screen: the rate panel on the tenth loss counted in
	/// "timelost" (counted only while below 10), else the share panel on a new best, else the lose
	/// menu.
	/// </summary>
	public void PlayerLoseFrontCollision()
	{
		if(hasLost) return;
		hasLost = true;
		playerSpeed = 0f;
		GameManager manager = Manager();
		manager.GetCollisionSound().Play();
		manager.SetCollisionEffect();
		manager.SetCanPlayAgain(true);
		GameObject.FindGameObjectWithTag("aux").GetComponent<AdMob>().DisplayBanner();

		int timeLost = PlayerPrefs.GetInt("timelost", 0);
		if(timeLost < 10)
		{
			timeLost++;
			PlayerPrefs.SetInt("timelost", timeLost);
		}
		if(timeLost == 10)
		{
			manager.SetRatePanel();
		}
		else if(manager.GetDistance() > PlayerPrefs.GetInt("score", 0))
		{
			manager.ScreenShotTextScore.GetComponent<UnityEngine.UI.Text>().text = "" + manager.GetDistance();
			manager.SetSharePanel();
		}
		else
		{
			manager.SetLoseMenuItemPlay();
			manager.SetLoseMenuItemOptions();
			manager.SetLoseMenuItemLeaderboard();
			manager.SetLoseMenuItem1();
			manager.SetLoseMenuItem2();
			manager.SetLoseMenuItem3();
			manager.SetLoseMenuItem4();
		}
	}
}
