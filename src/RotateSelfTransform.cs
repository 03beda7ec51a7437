using UnityEngine;

//this class turns a shop model about its own y axis while the shop is open
public class RotateSelfTransform : MonoBehaviour {

	public float degreesPerSecond = 45f;
	private bool rotating;

	public void StartRotating()
	{
		rotating = true;
	}

	public void StopRotating()
	{
		rotating = false;
	}

	void Update()
	{
		if(rotating)
		{
			transform.rotation = transform.rotation * Quaternion.Euler(0, degreesPerSecond * Time.deltaTime, 0);
		}
	}
}
