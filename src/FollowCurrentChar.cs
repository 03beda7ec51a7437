using UnityEngine;

//this class keeps the main camera behind and above the vehicle in use, looking at it
public class FollowCurrentChar : MonoBehaviour {

	public Transform target;
	/// <summary>
	/// x and y are the camera's side and height, z how far it stays behind the vehicle: the start
	/// view that GameManager sets, (6, 25, -7), for a vehicle starting at z 6.
	/// </summary>
	public Vector3 offset = new Vector3(6f, 25f, -13f);

	void LateUpdate()
	{
		if(target == null) return;
		// Only z follows the vehicle, so lane changes and jumps turn the camera without moving it.
		transform.position = new Vector3(offset.x, offset.y, target.position.z + offset.z);
		transform.LookAt(target);
	}
}
