using UnityEngine;

//this class turns the main camera towards the vehicle in use; the vehicle's PlayerController
//carries the camera along z, so with follow off the camera still goes along at its fixed angle
public class FollowCurrentChar : MonoBehaviour {

	public Transform target;

	void LateUpdate()
	{
		if(target == null) return;
		transform.LookAt(target);
	}
}
