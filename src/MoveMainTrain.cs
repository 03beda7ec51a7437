using UnityEngine;
using System.Collections;

//this class drives a train on the main track towards the player
public class MoveMainTrain : MonoBehaviour {

	public float speed = 5f;

	public void SetActivate()
	{
		StartCoroutine("MoveTrain");
	}

	public void StopCoroutineNow()
	{
		StopCoroutine("MoveTrain");
	}

	// Moves from wherever the piece stands on each frame, so GameManager can place it just after
	// SetActivate.
	IEnumerator MoveTrain()
	{
		while(true)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - speed * Time.deltaTime);
			yield return null;
		}
	}
}
